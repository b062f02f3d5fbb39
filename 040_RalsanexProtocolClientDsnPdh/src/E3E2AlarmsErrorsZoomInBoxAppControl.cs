using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Class E3E2AlarmsErrorsZoomInBoxAppControl.
    /// </summary>
    public partial class E3E2AlarmsErrorsZoomInBoxAppControl : ApplicationControl, IE3E2AlarmsErrorsZoomInBoxView, IApplicationViewContent
    {
        
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public E3E2AlarmsErrorsZoomInBoxAppControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent because the items it writes to are created there, and
            // calling it earlier would throw on null. It replaces the designer's literal "LOF",
            // "AIS", "RAI" and "FAS" texts with the localized strings.
            LoadStrings();
        }

        #endregion

        #region Override base members

        /// <summary>
        /// Wraps controls in view items.
        /// </summary>
        /// <param name="applicationUIFactory">The applicationUIFactory.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Every view property is null until this override runs. Each one wraps a control built
            // by InitializeComponent, so the designer fields must already exist at this point.
            E3Title = applicationUIFactory.CreateTextViewItem((Control)m_lblE3);

            // Only the individual rows are wrapped, not their lists. The list order AIS, LOF, RAI
            // is set in InitializeComponent, not here.
            E3LofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e3LofAlarmViewItem);
            E3AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e3AisAlarmViewItem);
            E3RaiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e3RaiAlarmViewItem);
            E3FasErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e3FasErrorViewItem);

            E2Title = applicationUIFactory.CreateTextViewItem((Control)m_lblE2);

            E2LofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e2LofAlarmViewItem);
            E2AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e2AisAlarmViewItem);
            E2RaiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e2RaiAlarmViewItem);
            E2FasErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_e2FasErrorViewItem);
        }

        /// <summary>
        /// Unwraps controls from view items.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Clears every wrapper set in OnWrapControlsInViewItems, so the view properties read
            // null until the next wrap. A property added to the wrap step needs a matching line
            // here.
            E3Title = null;
            E3LofAlarmViewItem = null;
            E3AisAlarmViewItem = null;
            E3RaiAlarmViewItem = null;
            E3FasErrorViewItem = null;

            E2Title = null;
            E2LofAlarmViewItem = null;
            E2AisAlarmViewItem = null;
            E2RaiAlarmViewItem = null;
            E2FasErrorViewItem = null;
        }
        #endregion

        #region Helper members
        /// <summary>
        /// Loads the strings.
        /// </summary>
        private void LoadStrings()
        {
            // E3 and E2 rows read the same resource entries, so one change to the resources
            // renames both columns together.
            m_e3LofAlarmViewItem.Text = Properties.LanguageResources.AlarmLof;
            m_e3AisAlarmViewItem.Text = Properties.LanguageResources.AlarmAis;
            m_e3RaiAlarmViewItem.Text = Properties.LanguageResources.AlarmRai;
            m_e3FasErrorViewItem.Text = Properties.LanguageResources.ErrorFas;

            m_e2LofAlarmViewItem.Text = Properties.LanguageResources.AlarmLof;
            m_e2AisAlarmViewItem.Text = Properties.LanguageResources.AlarmAis;
            m_e2RaiAlarmViewItem.Text = Properties.LanguageResources.AlarmRai;
            m_e2FasErrorViewItem.Text = Properties.LanguageResources.ErrorFas;
        }
        #endregion

        #region Implemented IE3E2AlarmsErrorsZoomInBoxView members

        /// <summary>
        /// Gets e3 title.
        /// </summary>
        /// <value>The e3 title.</value>
        public ITextViewItem E3Title { get; private set; }
        /// <summary>
        /// Gets the e3 LOF alarm view item.
        /// </summary>
        /// <value>The e3 LOF alarm view item.</value>
        public IAlarmErrorAppendageViewItem E3LofAlarmViewItem { get; private set; }

        /// <summary>
        /// Gets the e3 AIS alarm view item.
        /// </summary>
        /// <value>The e3 AIS alarm view item.</value>
        public IAlarmErrorAppendageViewItem E3AisAlarmViewItem { get; private set; }

        /// <summary>
        /// Gets the e3 RAI alarm view item.
        /// </summary>
        /// <value>The e3 RAI alarm view item.</value>
        public IAlarmErrorAppendageViewItem E3RaiAlarmViewItem { get; private set; }

        /// <summary>
        /// Gets the e3 fas error view item.
        /// </summary>
        /// <value>The e3 fas error view item.</value>
        public IAlarmErrorAppendageViewItem E3FasErrorViewItem { get; private set; }

        /// <summary>
        /// Gets e2 title.
        /// </summary>
        /// <value>The e2 title.</value>
        public ITextViewItem E2Title { get; private set; }

        /// <summary>
        /// Gets the e2 LOF alarm view item.
        /// </summary>
        /// <value>The e2 LOF alarm view item.</value>
        public IAlarmErrorAppendageViewItem E2LofAlarmViewItem { get; private set; }

        /// <summary>
        /// Gets the e2 AIS alarm view item.
        /// </summary>
        /// <value>The e2 AIS alarm view item.</value>
        public IAlarmErrorAppendageViewItem E2AisAlarmViewItem { get; private set; }

        /// <summary>
        /// Gets the e2 RAI alarm view item.
        /// </summary>
        /// <value>The e2 RAI alarm view item.</value>
        public IAlarmErrorAppendageViewItem E2RaiAlarmViewItem { get; private set; }

        /// <summary>
        /// Gets the e2 fas error view item.
        /// </summary>
        /// <value>The e2 fas error view item.</value>
        public IAlarmErrorAppendageViewItem E2FasErrorViewItem { get; private set; }

        /// <summary>
        /// Gets the e3 e2 zoom box.
        /// </summary>
        /// <value>The e3 e2 zoom box.</value>
        public IZoomInBox E3E2ZoomBox
        {
            // Returns the designer control itself rather than a wrapper. Unlike the other view
            // members it is never null after construction and is not cleared by
            // OnUnwrapControlsFromViewItems.
            get { return m_zbE3E2; }
        }
        #endregion

    }
}
