using System.Drawing.Printing;

using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

using Ralsanex.Protocol.Client.Pattern.Properties;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.Settings;

using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public partial class PatternRoundTripDelayReportSection : ApplicationReportSection, IPatternRoundTripDelayReportView
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternRoundTripDelayReportSection"/> class.
        /// </summary>
        public PatternRoundTripDelayReportSection()
        {
            // The designer controls must exist before LoadStrings runs, because it writes into the
            // unit header cell that InitializeComponent creates.
            InitializeComponent ();
            // Replaces the designer placeholder text of the unit header with the localized
            // resource, so the printed header never shows the hard-coded text.
            LoadStrings ();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Override to wrap the label texts.
        /// </summary>
        /// <param name="factory">The factory to use.</param>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // Each view item wraps one table cell, so whatever text is assigned through the view
            // ends up in that cell when the report is printed.
            CountLabel = factory.CreateXRLabelTextViewItem(m_lblCount);
            // The unit header cell holds the text set by LoadStrings until the view overwrites it
            // through this item.
            DelayUnitLabel = factory.CreateXRLabelTextViewItem(m_lblDelay);
            // The caption cells keep their designer text unless the view assigns new text through
            // these items.
            LastLabel = factory.CreateXRLabelTextViewItem (m_tcDelayLast);
            MinimumLabel = factory.CreateXRLabelTextViewItem (m_tcDelayMinimum);
            MaximumLabel = factory.CreateXRLabelTextViewItem (m_tcDelayMaximum);
            AverageLabel = factory.CreateXRLabelTextViewItem (m_tcDelayAverage);
            SuccessfulLabel = factory.CreateXRLabelTextViewItem(m_tcCountSuccessful);
            FailedLabel = factory.CreateXRLabelTextViewItem(m_tcCountFailed);

            // The value cells have no designer text, so they print empty until the view fills
            // them.
            Last = factory.CreateXRLabelTextViewItem (m_tcDelayLastValue);
            Minimum = factory.CreateXRLabelTextViewItem (m_tcDelayMinimumValue);
            Maximum = factory.CreateXRLabelTextViewItem (m_tcDelayMaximumValue);
            Average = factory.CreateXRLabelTextViewItem (m_tcDelayAverageValue);
            Successful = factory.CreateXRLabelTextViewItem(m_tcCountSuccessfulValue);
            Failed = factory.CreateXRLabelTextViewItem(m_tcCountFailedValue);
        }

        /// <summary>
        /// Override to unwrap the label texts.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // Every property set during wrapping is cleared here so the view cannot write into a
            // detached report. UnitLabel is never assigned in either method.
            CountLabel = null;
            DelayUnitLabel = null;
            LastLabel = null;
            MinimumLabel = null;
            MaximumLabel = null;
            AverageLabel = null;
            SuccessfulLabel = null;
            FailedLabel = null;

            // The value items are cleared after the captions; this order has no effect because
            // each item is independent.
            Last = null;
            Minimum = null;
            Maximum = null;
            Average = null;
            Successful = null;
            Failed = null;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the last value that was reported by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the last round trip delay time.
        /// </value>
        public ITextViewItem Last { get; private set; }

        /// <summary>
        /// Gets the minimum value that was reported by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the minimum round trip delay time.
        /// </value>
        public ITextViewItem Minimum { get; private set; }

        /// <summary>
        /// Gets the maximum value that was reported by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the maximum round trip delay time.
        /// </value>
        public ITextViewItem Maximum { get; private set; }

        /// <summary>
        /// Gets the average value that was reported by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the average round trip delay time.
        /// </value>
        public ITextViewItem Average { get; private set; }

        /// <summary>
        /// Gets the number of successful round trips that were verified by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the number of successful round trips.
        /// </value>
        public ITextViewItem Successful { get; private set; }

        /// <summary>
        /// Gets the number of failed round trips that were verified by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the number of failed round trips.
        /// </value>
        public ITextViewItem Failed { get; private set; }

        /// <summary>
        /// Gets the label which is reported by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the delay units.
        /// </value>
        public ITextViewItem DelayUnitLabel { get; private set; }

        /// <summary>
        /// Gets the last label that was reported by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the last round trip delay time.
        /// </value>
        public ITextViewItem LastLabel { get; private set; }

        /// <summary>
        /// Gets the minimum label that was reported by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the minimum round trip delay time.
        /// </value>
        public ITextViewItem MinimumLabel { get; private set; }

        /// <summary>
        /// Gets the maximum label that was reported by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the maximum round trip delay time.
        /// </value>
        public ITextViewItem MaximumLabel { get; private set; }

        /// <summary>
        /// Gets the average label that was reported by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the average round trip delay time.
        /// </value>
        public ITextViewItem AverageLabel { get; private set; }

        /// <summary>
        /// Gets the unit label that was reported by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        public ITextViewItem UnitLabel { get; private set; }

        /// <summary>
        /// Gets the count label that was reported by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the number of round trips.
        /// </value>
        public ITextViewItem CountLabel { get; private set; }

        /// <summary>
        /// Gets the number of successful label that was reported by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the number of successful round trips.
        /// </value>
        public ITextViewItem SuccessfulLabel { get; private set; }

        /// <summary>
        /// Gets the number of failed label that was reported by <see cref="IPatternRoundTripDelayReportView"/>.
        /// </summary>
        /// <value>
        /// Returns the string value representation of the number of failed round trips.
        /// </value>
        public ITextViewItem FailedLabel { get; private set; }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is only present when the designer added components, so the null check
            // is needed for a section without any.
            if (disposing && components != null)
            {
                components.Dispose ();
            }
            // The base class is always called, even when the components are null or disposing is
            // false, so the report bands release their own resources.
            base.Dispose (disposing);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the strings for the report header values.
        /// </summary>
        private void LoadStrings()
        {
            // Only the delay unit header is localized here; the other captions keep their designer
            // text until the view sets them.
            m_lblDelay.Text = LanguageResources.Seconds;
        }
        #endregion
    }
}
