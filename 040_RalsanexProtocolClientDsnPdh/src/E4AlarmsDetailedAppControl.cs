using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Class that manages the E4 Alarms.
    /// </summary>
    public partial class E4AlarmsDetailedAppControl : ApplicationControl, IE4AlarmsView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="E4AlarmsDetailedAppControl" /> class.
        /// </summary>
        public E4AlarmsDetailedAppControl()
        {
            // InitializeComponent must run first, because it creates the labels and alarm rows
            // that LoadStrings writes to.
            InitializeComponent();

            // This runs after InitializeComponent, so the localized texts replace the literal
            // "Alarms", "Seconds", "LOF", "AIS" and "RAI" set by the designer.
            LoadStrings();
        }
        /// <summary>
        /// Called before connecting the visual items to view items.
        /// </summary>
        /// <param name="applicationUIFactory">Application UI factory instance.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory) // should never be null
        {
            // Each row is wrapped on its own and bound to its property by field. The AIS, LOF, RAI
            // order in the list does not matter for this binding.
            LofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lofAlarmItem);
            AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
            RaiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_raiAlarmItem);
        }

        /// <summary>
        /// Called after disconnecting the visual items from view items.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // All three properties return to null here. Anything reading them after unwrap gets
            // null rather than an item tied to a released row.
            LofAlarmViewItem = null;
            AisAlarmViewItem = null;
            RaiAlarmViewItem = null;
        }

        /// <summary>
        /// Loads the string.
        /// </summary>
        private void LoadStrings()
        {
            // Every visible text on this control is set from LanguageResources in this method.
            m_lblAlarms.Text = LanguageResources.Alarms;
            m_lblAlarmsSeconds.Text = LanguageResources.Seconds;
            m_lofAlarmItem.Text = LanguageResources.AlarmLof;
            m_aisAlarmItem.Text = LanguageResources.AlarmAis;
            m_raiAlarmItem.Text = LanguageResources.AlarmRai;
        }

        #region IE4AlarmsView Members

        /// <summary>
        /// Gets the Lof alarm view item.
        /// </summary>
        /// <value>
        /// The lof alarm view item.
        /// </value>
        public IAlarmErrorAppendageViewItem LofAlarmViewItem { get; private set; }

        /// <summary>
        /// Gets the Ais alarm view item.
        /// </summary>
        /// <value>
        /// The ais alarm view item.
        /// </value>
        public IAlarmErrorAppendageViewItem AisAlarmViewItem { get; private set; }

        /// <summary>
        /// Gets the Rai alarm view item.
        /// </summary>
        /// <value>
        /// The rai alarm view item.
        /// </value>
        public IAlarmErrorAppendageViewItem RaiAlarmViewItem { get; private set; }
        #endregion
    }
}
