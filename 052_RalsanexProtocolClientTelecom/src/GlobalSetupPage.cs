/*
 * A settings page control that implements IGlobalSetupView for bit error, service disruption,
 * background traffic, other options and the test timer. The constructor builds the controls and
 * replaces their designer text with localized strings. OnWrapControlsInViewItems then uses the
 * supplied factory to wrap each input control and most labels in a view item, and the read-only
 * properties hand those items out. OnUnwrapControlsFromViewItems clears them again, so every
 * property returns null before wrapping and after unwrapping. UpdateViewMode hides the background
 * traffic columns and sections that the three module flags exclude, then moves the remaining
 * controls and group boxes to close the gaps.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class GlobalSetupPage : ApplicationPage, IGlobalSetupView
    {
        #region Variables
        /// <summary>
        /// View item wrappers for the controls. Each is null until OnWrapControlsInViewItems
        /// assigns it and is null again after OnUnwrapControlsFromViewItems.
        /// </summary>
        private IListViewItem m_bitErrorVerdictViewItem;
        private ITextViewItem m_bitErrorBerThresholdViewItem;
        private IListViewItem m_sdtLayerViewItem;
        private IListViewItem m_sdtDefectViewItem;
        private IListViewItem m_sdtVerdictViewItem;
        private ITextViewItem m_sdtNoDefectTimeViewItem;
        private ITextViewItem m_sdtThresholdViewItem;
        private IBooleanViewItem m_sdtDisruptionMonitoringViewItem;
        private IListViewItem m_backgroundTrafficStsPathViewItem;
        private IListViewItem m_backgroundTrafficVtPathViewItem;
        private IListViewItem m_backgroundTrafficDsnPdhViewItem;
        private IListViewItem m_otherSyncStatusMessageViewItem;
        private IListViewItem m_otherReilCompMethodViewItem;
        private IBooleanViewItem m_otherOverwriteSts1FixedStuffColumnsViewItem;
        private IListViewItem m_testTimerSelectionViewItem;
        private ITextViewItem m_testTimerTimeEntryViewItem;
        private IButtonViewItem m_restoreDefaultsViewItem;
        /// <summary>
        /// Label wrappers. Some wrap a label whose field name differs from the item name: the
        /// verdict item wraps m_lblBitErrorPassFail, the SDT layer item wraps m_lblSdtDefect, and
        /// the test timer selection item wraps m_lblDuration.
        /// </summary>
        private ITextViewItem m_lblBitErrorVerdictViewItem;
        private ITextViewItem m_lblSdtLayerViewItem;
        private ITextViewItem m_lblSdtVerdictViewItem;
        private ITextViewItem m_lblBackgroundTrafficStsPathViewItem;
        private ITextViewItem m_lblBackgroundTrafficVtPathViewItem;
        private ITextViewItem m_lblBackgroundTrafficDsnPdhViewItem;
        private ITextViewItem m_lblTestTimerSelectionViewItem;
        private ITextViewItem m_lblSdtNoDefectTimeViewItem;
        private ITextViewItem m_lblBitErrorBerThresholdViewItem;
        private ITextViewItem m_lblSdtThresholdViewItem;
        private ITextViewItem m_lblOtherSyncStatusMessageViewItem;
        private ITextViewItem m_lblOtherReilCompMethodViewItem;
        #endregion

        #region Construction
        /// <summary>
        /// Initializes an instance of the GlobalSetupPage class.
        /// </summary>
        public GlobalSetupPage()
        {
            // Must run before LoadStrings, because LoadStrings writes to controls that only exist
            // once InitializeComponent has created them.
            InitializeComponent();

            // Replaces the underscore-prefixed placeholder texts set by the designer with values
            // from LanguageResources.
            LoadStrings();
        }
        #endregion

        #region ApplicationPage Implementations
        /// <summary>
        /// Provides an opportunity for derived views to create view items for
        /// controls in the view implementation.
        /// </summary>
        /// <param name="factory">
        /// A UI factory implementation that allows creation of view items via a
        /// variety of factory methods.
        /// </param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // The factory method is chosen by control kind: combo boxes become list items, text
            // boxes become text items, check boxes become boolean items and the button becomes a
            // button item. A mismatch would not fit the field's interface type.
            m_bitErrorVerdictViewItem = factory.CreateXComboBoxListViewItem(m_cbBitErrorVerdict);
            m_bitErrorBerThresholdViewItem = factory.CreateXTextViewItem(m_tbBitErrorBerThreshold);
            m_sdtLayerViewItem = factory.CreateXComboBoxListViewItem(m_cbSdtLayer);
            m_sdtDefectViewItem = factory.CreateXComboBoxListViewItem(m_cbSdtDefect);
            m_sdtVerdictViewItem = factory.CreateXComboBoxListViewItem(m_cbSdtVerdict);
            m_sdtNoDefectTimeViewItem = factory.CreateXTextViewItem(m_tbSdtNoDefectTime);
            m_sdtThresholdViewItem = factory.CreateXTextViewItem(m_tbSdtThreshold);
            m_sdtDisruptionMonitoringViewItem = factory.CreateXCheckBoxBooleanViewItem(m_checkboxSdtDisruptionMonitoring);
            m_backgroundTrafficStsPathViewItem = factory.CreateXComboBoxListViewItem(m_cbBackgroundTrafficStsPath);
            m_backgroundTrafficVtPathViewItem = factory.CreateXComboBoxListViewItem(m_cbBackgroundTrafficVtPath);
            m_backgroundTrafficDsnPdhViewItem = factory.CreateXComboBoxListViewItem(m_cbBackgroundTrafficDsnPdh);
            m_otherSyncStatusMessageViewItem = factory.CreateXComboBoxListViewItem(m_cbOtherSyncStatusMessage);
            m_otherReilCompMethodViewItem = factory.CreateXComboBoxListViewItem(m_cbOtherReilCompMethod);
            m_otherOverwriteSts1FixedStuffColumnsViewItem = factory.CreateXCheckBoxBooleanViewItem(m_checkboxOtherOverwriteSts1FixedStuffColumns);
            m_testTimerSelectionViewItem = factory.CreateXComboBoxListViewItem(m_cbTestTimerSelection);
            m_testTimerTimeEntryViewItem = factory.CreateXTextViewItem(m_tbTestTimerTimeEntry);
            m_restoreDefaultsViewItem = factory.CreateXButtonButtonViewItem(m_btnRestoreDefaults);
            // Labels are wrapped with CreateTextViewItem rather than the X-prefixed variants.
            // Group boxes and check box captions get no view item, so their text comes only from
            // LoadStrings.
            m_lblBitErrorBerThresholdViewItem = factory.CreateTextViewItem(m_lblBitErrorBerThreshold);
            m_lblSdtNoDefectTimeViewItem = factory.CreateTextViewItem(m_lblSdtNoDefectTime);
            m_lblSdtThresholdViewItem = factory.CreateTextViewItem(m_lblSdtThreshold);
            m_lblOtherSyncStatusMessageViewItem = factory.CreateTextViewItem(m_lblOtherSyncStatusMessage);
            m_lblOtherReilCompMethodViewItem = factory.CreateTextViewItem(m_lblOtherReilCompMethod);

            // These pairings follow the code, not the names: m_lblSdtDefect feeds
            // LblSdtLayerViewItem, m_lblBitErrorPassFail feeds LblBitErrorVerdictViewItem, and
            // m_lblDuration feeds LblTestTimerSelectionViewItem.
            m_lblBitErrorVerdictViewItem = factory.CreateTextViewItem(m_lblBitErrorPassFail);
            m_lblSdtLayerViewItem = factory.CreateTextViewItem(m_lblSdtDefect);
            m_lblSdtVerdictViewItem = factory.CreateTextViewItem(m_lblSdtPassFail);
            m_lblBackgroundTrafficStsPathViewItem = factory.CreateTextViewItem(m_lblBackgroundTrafficStsPath);
            m_lblBackgroundTrafficVtPathViewItem = factory.CreateTextViewItem(m_lblBackgroundTrafficVtPath);
            m_lblBackgroundTrafficDsnPdhViewItem = factory.CreateTextViewItem(m_lblBackgroundTrafficDsnPdh);
            m_lblTestTimerSelectionViewItem = factory.CreateTextViewItem(m_lblDuration);
        }

        /// <summary>
        /// Provides an opportunity for derived views to release view items for
        /// controls in the view implementation.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Only the page's references are dropped; the controls themselves stay in place. Every
            // view item property returns null from here until the page is wrapped again.
            m_bitErrorVerdictViewItem = null;
            m_bitErrorBerThresholdViewItem = null;
            m_sdtLayerViewItem = null;
            m_sdtDefectViewItem = null;
            m_sdtVerdictViewItem = null;
            m_sdtNoDefectTimeViewItem = null;
            m_sdtThresholdViewItem = null;
            m_sdtDisruptionMonitoringViewItem = null;
            m_backgroundTrafficStsPathViewItem = null;
            m_backgroundTrafficVtPathViewItem = null;
            m_backgroundTrafficDsnPdhViewItem = null;
            m_otherSyncStatusMessageViewItem = null;
            m_otherReilCompMethodViewItem = null;
            m_otherOverwriteSts1FixedStuffColumnsViewItem = null;
            m_testTimerSelectionViewItem = null;
            m_testTimerTimeEntryViewItem = null;
            m_restoreDefaultsViewItem = null;
            m_lblBitErrorBerThresholdViewItem = null;
            m_lblSdtNoDefectTimeViewItem = null;
            m_lblSdtThresholdViewItem = null;
            m_lblOtherSyncStatusMessageViewItem = null;
            m_lblOtherReilCompMethodViewItem = null;

            m_lblBitErrorVerdictViewItem = null;
            m_lblSdtLayerViewItem = null;
            m_lblSdtVerdictViewItem = null;
            m_lblBackgroundTrafficStsPathViewItem = null;
            m_lblBackgroundTrafficVtPathViewItem = null;
            m_lblBackgroundTrafficDsnPdhViewItem = null;
            m_lblTestTimerSelectionViewItem = null;
        }
        #endregion

        #region IGlobalSetupView Implementations
        /// <summary>
        /// Update the current setup UI with the given view mode flags.
        /// </summary>
        /// <param name="includeSonetSdh">True to include SONET/SDH options in the UI.</param>
        /// <param name="includeLop">True to include LOP options in the UI.</param>
        /// <param name="includeDsnPdh">True to include DSn/PDH options in the UI.</param>
        public void UpdateViewMode(bool includeSonetSdh, bool includeLop, bool includeDsnPdh)
        {
            // Slots for the visible background traffic combo boxes and their labels, packed in
            // STS, VT, DSn/PDH order. validControlCount is both the next free slot and, at the
            // end, the number of visible columns (0 to 3).
            Control[] validControls = new Control[3] { null, null, null };
            Control[] associatedLabels = new Control[3] { null, null, null };
            int validControlCount = 0;

            // Remove STS column from the background traffic group box if no
            // SONET/SDH modules are present
            if (!includeSonetSdh)
            {
                // Hidden controls keep their designer positions. The layout code below still reads
                // the STS row's Y coordinates even when the STS column is hidden.
                m_lblBackgroundTrafficStsPath.Visible = false;
                m_cbBackgroundTrafficStsPath.Visible = false;
            }
            else
            {
                // Visible columns are packed from index 0. For example, with SONET/SDH off and the
                // other two flags on, VT lands in slot 0 and DSn/PDH in slot 1.
                validControls[validControlCount] = m_cbBackgroundTrafficStsPath;
                associatedLabels[validControlCount] = m_lblBackgroundTrafficStsPath;
                ++validControlCount;
            }

            // Remove VT column from the background traffic group box if no
            // LOP modules are present
            if (!includeLop)
            {
                m_lblBackgroundTrafficVtPath.Visible = false;
                m_cbBackgroundTrafficVtPath.Visible = false;
            }
            else
            {
                validControls[validControlCount] = m_cbBackgroundTrafficVtPath;
                associatedLabels[validControlCount] = m_lblBackgroundTrafficVtPath;
                ++validControlCount;
            }

            // Remove DSN column from the background traffic group box if no
            // DSn/PDH modules are present
            if (!includeDsnPdh)
            {
                m_lblBackgroundTrafficDsnPdh.Visible = false;
                m_cbBackgroundTrafficDsnPdh.Visible = false;
            }
            else
            {
                validControls[validControlCount] = m_cbBackgroundTrafficDsnPdh;
                associatedLabels[validControlCount] = m_lblBackgroundTrafficDsnPdh;
                ++validControlCount;
            }

            // Remove background traffic group box if no background traffic controls
            // are valid.  Otherwise, line them up next to the relevant disruption
            // options for aesthetic purposes.
            if (validControlCount == 0)
            {
                // With no background traffic column left, the whole group box is hidden. The Test
                // Timer shift further down then reacts to this.
                m_gbBgTraffic.Visible = false;
            }
            else if (validControlCount < 3)
            {
                // With one or two visible columns, each is aligned under the service disruption
                // fields. The first combo takes m_tbSdtNoDefectTime's X (135) and size (141x22)
                // and its label takes m_lblSdtDefect's X (10). The Y values come from the STS row,
                // which the designer places at 16 for combo boxes and 19 for labels, matching the
                // VT and DSn/PDH rows. For example, a lone VT column moves from (298,16) to
                // (135,16). With all three columns visible, the designer layout is kept.
                validControls[0].Location = new Point(m_tbSdtNoDefectTime.Location.X, m_cbBackgroundTrafficStsPath.Location.Y);
                validControls[0].Size = m_tbSdtNoDefectTime.Size;
                associatedLabels[0].Location = new Point(m_lblSdtDefect.Location.X, m_lblBackgroundTrafficStsPath.Location.Y);

                if (validControlCount == 2)
                {
                    // The second column lines up with the SDT threshold field: the combo moves to
                    // X 508 with size 141x22 and its label to X 380. For example, the DSn/PDH
                    // combo moves from (519,16) to (508,16).
                    validControls[1].Location = new Point(m_tbSdtThreshold.Location.X, m_cbBackgroundTrafficVtPath.Location.Y);
                    validControls[1].Size = m_tbSdtThreshold.Size;
                    associatedLabels[1].Location = new Point(m_lblSdtThreshold.Location.X, m_lblBackgroundTrafficVtPath.Location.Y);
                }

            }

            // Hide the 'Other' section if no SONET/SDH modules are present
            if (!includeSonetSdh)
            {
                // The Other section is tied to the same flag as the STS column, so turning
                // SONET/SDH off removes both.
                m_gbOther.Visible = false;
            }

            // Move the 'Test Timer' if some optional sections are hidden
            if (!m_gbBgTraffic.Visible)
            {
                // The timer moves up by the designer gap between the Other and Background Traffic
                // tops: 218 - 165 = 53, so 327 becomes 274. The gap must be computed before
                // m_gbOther is moved on the next line, or it would be zero.
                m_gbTestTimer.Location = new Point(
                    m_gbTestTimer.Location.X,
                    m_gbTestTimer.Location.Y - (m_gbOther.Location.Y - m_gbBgTraffic.Location.Y));
                // Other takes the hidden Background Traffic slot, Y 165, even when Other is hidden
                // itself. That keeps the next step correct.
                m_gbOther.Location = m_gbBgTraffic.Location;
            }

            // The timer takes Other's current location, which already reflects the shift above.
            // With both sections hidden, the timer ends at Y 165; with only Other hidden, it ends
            // at 218. The Restore Defaults button keeps its designer position at Y 380.
            if (!m_gbOther.Visible)
            {
                m_gbTestTimer.Location = m_gbOther.Location;
            }
        }
        #endregion

        #region IGlobalSetupView Properties
        /// <summary>
        /// Each property returns its backing field directly, so callers get null while the page is
        /// unwrapped. The same item instance is returned on every call until
        /// OnUnwrapControlsFromViewItems clears it.
        /// </summary>
        public IListViewItem BitErrorVerdictViewItem
        {
            get { return m_bitErrorVerdictViewItem; }
        }

        public ITextViewItem BitErrorBerThresholdViewItem
        {
            get { return m_bitErrorBerThresholdViewItem; }
        }

        public IListViewItem SdtLayerViewItem
        {
            get { return m_sdtLayerViewItem; }
        }

        public IListViewItem SdtDefectViewItem
        {
            get { return m_sdtDefectViewItem; }
        }

        public IListViewItem SdtVerdictViewItem
        {
            get { return m_sdtVerdictViewItem; }
        }

        public ITextViewItem SdtNoDefectTimeViewItem
        {
            get { return m_sdtNoDefectTimeViewItem; }
        }

        public ITextViewItem SdtThresholdViewItem
        {
            get { return m_sdtThresholdViewItem; }
        }

        public IBooleanViewItem SdtDisruptionMonitoringViewItem
        {
            get { return m_sdtDisruptionMonitoringViewItem; }
        }

        public IListViewItem BackgroundTrafficStsPathViewItem
        {
            get { return m_backgroundTrafficStsPathViewItem; }
        }

        public IListViewItem BackgroundTrafficVtPathViewItem
        {
            get { return m_backgroundTrafficVtPathViewItem; }
        }

        public IListViewItem BackgroundTrafficDsnPdhViewItem
        {
            get { return m_backgroundTrafficDsnPdhViewItem; }
        }

        public IListViewItem OtherSyncStatusMessageViewItem
        {
            get { return m_otherSyncStatusMessageViewItem; }
        }

        public IListViewItem OtherReilCompMethodViewItem
        {
            get { return m_otherReilCompMethodViewItem; }
        }

        public IBooleanViewItem OtherOverwriteSts1FixedStuffColumnsViewItem
        {
            get { return m_otherOverwriteSts1FixedStuffColumnsViewItem; }
        }

        public IListViewItem TestTimerSelectionViewItem
        {
            get { return m_testTimerSelectionViewItem; }
        }

        public ITextViewItem TestTimerTimeEntryViewItem
        {
            get { return m_testTimerTimeEntryViewItem; }
        }

        public IButtonViewItem RestoreDefaultsViewItem
        {
            get { return m_restoreDefaultsViewItem; }
        }

        /// <summary>
        /// Label view items that let a caller change label text through the view interface, for the
        /// labels wrapped in OnWrapControlsInViewItems.
        /// </summary>
        public ITextViewItem LblBitErrorBerThresholdViewItem
        {
            get { return m_lblBitErrorBerThresholdViewItem; }
        }

        public ITextViewItem LblSdtNoDefectTimeViewItem
        {
            get { return m_lblSdtNoDefectTimeViewItem; }
        }

        public ITextViewItem LblSdtThresholdViewItem
        {
            get { return m_lblSdtThresholdViewItem; }
        }

        public ITextViewItem LblOtherSyncStatusMessageViewItem
        {
            get { return m_lblOtherSyncStatusMessageViewItem; }
        }

        public ITextViewItem LblOtherReilCompMethodViewItem
        {
            get { return m_lblOtherReilCompMethodViewItem; }
        }

        public ITextViewItem LblBitErrorVerdictViewItem
        {
            get { return m_lblBitErrorVerdictViewItem; }
        }

        public ITextViewItem LblSdtLayerViewItem
        {
            get { return m_lblSdtLayerViewItem; }
        }

        public ITextViewItem LblSdtVerdictViewItem
        {
            get { return m_lblSdtVerdictViewItem; }
        }

        public ITextViewItem LblBackgroundTrafficStsPathViewItem
        {
            get { return m_lblBackgroundTrafficStsPathViewItem; }
        }

        public ITextViewItem LblBackgroundTrafficVtPathViewItem
        {
            get { return m_lblBackgroundTrafficVtPathViewItem; }
        }

        public ITextViewItem LblBackgroundTrafficDsnPdhViewItem
        {
            get { return m_lblBackgroundTrafficDsnPdhViewItem; }
        }

        public ITextViewItem LblTestTimerSelectionViewItem
        {
            get { return m_lblTestTimerSelectionViewItem; }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Sets the text of all five group boxes, eight labels and both check boxes from
        /// LanguageResources. The background traffic path labels and the Restore Defaults button
        /// are not set here and keep their designer text.
        /// </summary>
        private void LoadStrings()
        {
            m_gbBitError.Text = LanguageResources.BitError;
            m_gbSdt.Text = LanguageResources.ServiceDisruption;
            m_gbBgTraffic.Text = LanguageResources.BackgroundTraffic;
            m_gbOther.Text = LanguageResources.Other;
            m_gbTestTimer.Text = LanguageResources.TestTimer;

            m_lblBitErrorPassFail.Text = LanguageResources.PassFailVerdict;
            m_lblBitErrorBerThreshold.Text = LanguageResources.BERThreshold;
            m_lblSdtNoDefectTime.Text = LanguageResources.NoDefectTimeMs;
            m_lblSdtDefect.Text = LanguageResources.Defect;
            m_lblSdtThreshold.Text = LanguageResources.SdtThresholdMs;
            m_lblDuration.Text = LanguageResources.Duration;
            m_lblOtherSyncStatusMessage.Text = LanguageResources.SynchronizationStatusMessageS1;
            m_lblOtherReilCompMethod.Text = LanguageResources.ReilComputationMethod;
            // Both verdict labels share the PassFailVerdict resource, so changing that string
            // changes both the bit error and the service disruption captions.
            m_lblSdtPassFail.Text = LanguageResources.PassFailVerdict;

            m_checkboxOtherOverwriteSts1FixedStuffColumns.Text = LanguageResources.OverwriteSts1FixedStuffColumn;
            m_checkboxSdtDisruptionMonitoring.Text = LanguageResources.DisruptionMonitoring;
        }
        #endregion
    }
}
