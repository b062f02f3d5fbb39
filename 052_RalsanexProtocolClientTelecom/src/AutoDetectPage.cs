/*
 * Shows the results of signal auto-detection on one page: line coding, DS1 and DS3 framing and
 * test pattern rows, a bordered detection state label, and Abort, Retry and Close buttons. The
 * constructor builds the controls and then puts localized captions on some of them.
 * OnWrapControlsInViewItems wraps controls as text and button view items through a factory and
 * exposes them as the IAutoDetectPageView properties, and OnUnwrapControlsFromViewItems clears
 * those properties again. The same controls are also changed directly: UpdateDynamicLayout shows
 * and places the framing rows, EnablePattern toggles the pattern row, and the detection state
 * setter swaps the buttons.
 */
using System;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class AutoDetectPage : ApplicationPage, IAutoDetectPageView
    {
        public AutoDetectPage()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it writes Text on controls that only exist
            // after it; the Line Coding, Test Pattern, Abort and Retry designer captions are
            // overwritten, while DS1/DS3 Framing and Close keep their designer text.
            LoadStrings();
        }

        /// <summary>
        /// Line coding and test pattern wrap only their value labels, but the DS1 and DS3 caption
        /// labels are wrapped too, so callers can set those captions through Ds1FramingLabel and
        /// Ds3FramingLabel as well as the values.
        /// </summary>
        protected override void OnWrapControlsInViewItems(
            IApplicationUIFactory factory)
        {
            LineCoding = factory.CreateTextViewItem(m_lblLineCodingValue);
            Ds1FramingLabel = factory.CreateTextViewItem(m_lblDs1Framing);
            Ds1Framing = factory.CreateTextViewItem(m_lblDs1FramingValue);
            Ds3FramingLabel = factory.CreateTextViewItem(m_lblDs3Framing);
            Ds3Framing = factory.CreateTextViewItem(m_lblDs3FramingValue);
            TestPattern = factory.CreateTextViewItem(m_lblTestPatternValue);
            DetectionState = factory.CreateTextViewItem(m_lblDetectionState);
            Abort = factory.CreateXButtonButtonViewItem(m_btnAbort);
            Retry = factory.CreateXButtonButtonViewItem(m_btnRetry);
            Close = factory.CreateXButtonButtonViewItem(m_btnClose);
        }

        /// <summary>
        /// Sets every property that wrapping assigned back to null, so until wrapping runs again,
        /// readers of these properties get null.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            LineCoding = null;
            Ds3FramingLabel = null;
            Ds3Framing = null;
            Ds1FramingLabel = null;
            Ds1Framing = null;
            TestPattern = null;
            DetectionState = null;
            Abort = null;
            Retry = null;
            Close = null;
        }

        /// <summary>
        /// Private setters mean only the wrap and unwrap methods change these items.
        /// </summary>
        public ITextViewItem LineCoding { get; private set; }

        public ITextViewItem Ds3FramingLabel { get; private set; }

        public ITextViewItem Ds3Framing { get; private set; }

        public ITextViewItem Ds1FramingLabel { get; private set; }

        public ITextViewItem Ds1Framing { get; private set; }

        public ITextViewItem TestPattern { get; private set; }

        public ITextViewItem DetectionState { get; private set; }

        public IButtonViewItem Abort { get; private set; }

        public IButtonViewItem Close { get; private set; }

        public IButtonViewItem Retry { get; private set; }

        /// <summary>
        /// Write-only; shows or hides caption and value together. The DS1-only branch of
        /// UpdateDynamicLayout sets the value label visible again, so the order of these two calls
        /// matters.
        /// </summary>
        public bool EnablePattern
        {
            set
            {
                m_lblTestPattern.Visible = value;
                m_lblTestPatternValue.Visible = value;
            }
        }

        /// <summary>
        /// Write-only. Abort and Close share the designer position (199, 99), so every listed case
        /// makes exactly one of them visible. InProgress keeps Abort usable with Retry disabled;
        /// Aborted leaves Abort visible but disabled with Retry disabled; each finished or failed
        /// state shows Close and enables Retry. A value not listed leaves the buttons as they were.
        /// </summary>
        public SignalAutoDetectState SetSignalAutoDetectState
        {
            set
            {
                switch (value)
                {
                    case SignalAutoDetectState.InProgress:
                        m_btnRetry.Enabled = false;
                        m_btnAbort.Enabled = true;
                        m_btnAbort.Visible = true;
                        m_btnClose.Visible = false;
                        break;

                    case SignalAutoDetectState.Aborted:
                        m_btnAbort.Enabled = false;
                        m_btnRetry.Enabled = false;
                        m_btnAbort.Visible = true;
                        m_btnClose.Visible = false;
                        break;

                    case SignalAutoDetectState.NotDone:
                    case SignalAutoDetectState.FailedUpperLayer:
                    case SignalAutoDetectState.Failed:
                    case SignalAutoDetectState.Success:
                    case SignalAutoDetectState.FailedLos:
                        m_btnAbort.Enabled = false;
                        m_btnRetry.Enabled = true;
                        m_btnAbort.Visible = false;
                        m_btnClose.Visible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Picks one of three layouts from the flags, with captions at x 14 and values at x 94;
        /// when both flags are false nothing is changed. For example, isDs3 true and isDs1 false
        /// puts DS3 framing at y 11 and moves the test pattern row up to y 29, the row DS1 framing
        /// would otherwise use.
        /// </summary>
        public void UpdateDynamicLayout(bool isDs3, bool isDs1)
        {
            #region DS3 and DS1 Framing is displayed
            // With both framings, line coding is hidden and its top row goes to DS3, with DS1
            // second and the test pattern third at y 49.
            if ((isDs3) && (isDs1))
            {
                m_lblLineCoding.Visible = false;
                m_lblLineCodingValue.Visible = false;
                m_lblDs1Framing.Visible = true;
                m_lblDs1FramingValue.Visible = true;
                m_lblDs3Framing.Visible = true;
                m_lblDs3FramingValue.Visible = true;
                m_lblDs3Framing.Location = new System.Drawing.Point(14, 11);
                m_lblDs3FramingValue.Location = new System.Drawing.Point(94, 11);
                m_lblDs1Framing.Location = new System.Drawing.Point(14, 29);
                m_lblDs1FramingValue.Location = new System.Drawing.Point(94, 29);
                m_lblTestPattern.Location = new System.Drawing.Point(14, 49);
                m_lblTestPatternValue.Location = new System.Drawing.Point(94, 49);
            }
            #endregion
            #region DS3 Framing is displayed
            else if ((isDs3) && (!isDs1))
            {
                m_lblLineCoding.Visible = false;
                m_lblLineCodingValue.Visible = false;
                m_lblDs1Framing.Visible = false;
                m_lblDs1FramingValue.Visible = false;
                m_lblDs3Framing.Visible = true;
                m_lblDs3FramingValue.Visible = true;
                m_lblDs3Framing.Location = new System.Drawing.Point(14, 11);
                m_lblDs3FramingValue.Location = new System.Drawing.Point(94, 11);
                m_lblTestPattern.Location = new System.Drawing.Point(14, 29);
                m_lblTestPatternValue.Location = new System.Drawing.Point(94, 29);

            }
            #endregion
            #region DS1 Framing is displayed
            else if ((!isDs3) && (isDs1))
            {
                // With DS1 only, line coding takes the top row at y 9 in place of DS3, and DS1
                // framing and the test pattern keep rows 29 and 49.
                m_lblLineCoding.Visible = true;
                m_lblLineCodingValue.Visible = true;
                m_lblDs3Framing.Visible = false;
                m_lblDs3FramingValue.Visible = false;
                m_lblDs1Framing.Visible = true;
                m_lblDs1FramingValue.Visible = true;
                m_lblTestPatternValue.Visible = true;
                m_lblLineCoding.Location = new System.Drawing.Point(14, 9);
                m_lblLineCodingValue.Location = new System.Drawing.Point(94, 9);
                m_lblDs1Framing.Location = new System.Drawing.Point(14, 29);
                m_lblDs1FramingValue.Location = new System.Drawing.Point(94, 29);
                m_lblTestPattern.Location = new System.Drawing.Point(14, 49);
                m_lblTestPatternValue.Location = new System.Drawing.Point(94, 49);
            }
            #endregion
        }

        /// <summary>
        /// Loads the localized UI strings
        /// </summary>
        private void LoadStrings()
        {
            // Line coding and test pattern captions come from the DsnPdh resources, while the
            // button captions come from this project's Telecom resources.
            this.m_lblLineCoding.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.LineCodingCaption;
            this.m_lblTestPattern.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.TestPattern;
            
            this.m_btnAbort.Text = Ralsanex.Protocol.Client.Telecom.Properties.LanguageResources.AbortCaption;
            this.m_btnRetry.Text = Ralsanex.Protocol.Client.Telecom.Properties.LanguageResources.RetryCaption;
        }
        #region Click Events
        private void m_lblDs3Framing_Click(object sender, EventArgs e)
        {

        }

        private void m_lblDs1Framing_Click(object sender, EventArgs e)
        {

        }

        private void m_lblTestPattern_Click(object sender, EventArgs e)
        {

        }

        private void m_lblDetectionState_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
