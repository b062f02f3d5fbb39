/*
 * Report section listing the receive pattern settings in a four-row table: pattern, inverted, user
 * pattern value and live traffic. The base section calls OnWrapControlsInViewItems to wrap the
 * value cells in view items, which the IPatternReportView properties hand to a presenter, and
 * OnUnwrapControlsFromViewItems to drop them. ViewMode and SetLiveTrafficStatusView only toggle
 * row visibility.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Pattern.Properties;

namespace Ralsanex.Protocol.Client.Pattern
{
    public partial class PatternReportSection : ApplicationReportSection, IPatternReportView
    {
        /// <summary>
        /// Row indices follow the order the rows are added to m_tblPattern: 0 pattern, 1 inverted,
        /// 2 user pattern, 3 live traffic. Reordering the table rows means updating these
        /// constants.
        /// </summary>
        private const int USER_PATTERN_ROW = 2;
        private const int LIVE_TRAFFIC_ROW = 3;

        private PatternReportViewMode m_currentMode;

        /// <summary>
        /// These fields are null before wrapping and after unwrapping, so the matching properties
        /// return null at those times.
        /// </summary>
        private IBooleanViewItem m_invertViewItem;
        private IBooleanViewItem m_liveTrafficViewItem;
        private ITextViewItem m_userPatternValueViewItem;
        private IListViewItem m_patternListViewItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternReportSection"/> class.
        /// </summary>
        public PatternReportSection()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            LoadStrings();
            // Applies the starting value of m_currentMode, so the user pattern row's visibility
            // matches ViewMode from construction on.
            UpdateViewMode();
        }

        #region ApplicationReportUserControl Overloads

        /// <summary>
        /// Called to wrap the view items around the Xr controls.
        /// </summary>
        /// <param name="factory">The factory.</param>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            m_invertViewItem = factory.CreateXRLabelBooleanViewItem(m_lblInvertedValue);
            m_liveTrafficViewItem = factory.CreateXRLabelBooleanViewItem(m_lblRxLiveEnabledValue);
            m_userPatternValueViewItem = factory.CreateXRLabelTextViewItem(m_lblUserPatternValue);
            m_patternListViewItem = factory.CreateXRLabelListViewItem(m_lblPatternSelectionValue);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            m_invertViewItem = null;
            m_liveTrafficViewItem = null;
            m_userPatternValueViewItem = null;
            m_patternListViewItem = null;
        }

        #endregion


        #region IPatternReportView Members

        /// <summary>
        /// Gets or sets the view mode.
        /// </summary>
        /// <value>The view mode.</value>
        public PatternReportViewMode ViewMode
        {
            get { return m_currentMode; }
            set
            {
                // The field is stored first because UpdateViewMode reads it. Setting the same mode
                // again just reapplies the same visibility.
                m_currentMode = value;
                UpdateViewMode();
            }
        }

        public IBooleanViewItem LiveTraffic
        {
            get { return m_liveTrafficViewItem; }
        }

        public IBooleanViewItem Invert
        {
            get { return m_invertViewItem; }
        }

        public ITextViewItem UserPatternValue
        {
            get { return m_userPatternValueViewItem; }
        }

        public IListViewItem PatternList
        {
            get { return m_patternListViewItem; }
        }

        public void SetLiveTrafficStatusView(bool isAvailable)
        {
            // Hides or shows row 3, the live traffic row, only; the other rows are untouched.
            m_tblPattern.Rows[LIVE_TRAFFIC_ROW].Visible = isAvailable;
        }

        #endregion


        private void LoadStrings()
        {
            // Replaces the fixed captions set in InitializeComponent with localized resource text,
            // so it has to run after InitializeComponent.
            m_lblRxLiveEnabled.Text = LanguageResources.RxLive;
            m_lblInverted.Text = LanguageResources.Invert;
            m_lblPatternSelection.Text = LanguageResources.Pattern;
            m_lblUserPattern.Text = LanguageResources.UserPatternValueCaption;
        }

        private void UpdateViewMode()
        {
            switch (m_currentMode)
            {
                case PatternReportViewMode.WithoutUserPattern:
                    m_tblPattern.Rows[USER_PATTERN_ROW].Visible = false;
                    break;
                case PatternReportViewMode.WithUserPatttern:
                    m_tblPattern.Rows[USER_PATTERN_ROW].Visible = true;
                    break;
                // Any mode other than the two handled ones is passed to Guard.Throw as an
                // ApplicationException, and the table is not changed.
                default:
                    Guard.Throw(new ApplicationException("Unknown PatternReportViewMode"));
                    break;
            }
        }
    }
}
