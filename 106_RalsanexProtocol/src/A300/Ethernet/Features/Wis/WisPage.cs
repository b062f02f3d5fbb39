/*
 * Shows a set of WIS alarm rows, error rows and a PLM-P/UNEQ-P monitoring checkbox, all driven by
 * a WisPageModel. OnInitializeView fetches the model and an injection receiver from it.
 * RegisterForEvents then subscribes to both, and UnregisterForEvents detaches and clears them.
 * Each model change refills every row, blanks the PLM-P and UNEQ-P rows while their model entries
 * are unapplicable, and syncs the checkbox to the monitoring value. A click on the checkbox writes
 * its state back to the model.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;

using Ralsanex.Kernos.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Design.Presentation;

using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Wis.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Wis.Instrument;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Wis
{
    [ToolboxItem(false)]
    public partial class WisPage : ProtocolPage
    {
        #region Private Member Variables
        /// <summary>
        /// Set in OnInitializeView and cleared in UnregisterForEvents; every refresh and label
        /// method reads through it.
        /// </summary>
        private WisPageModel m_wisPageModel = null;
        /// <summary>
        /// Held as the interface but cast to WisInjectionRx when subscribing, so it must be that
        /// concrete type.
        /// </summary>
        private IWisInjectionRx m_wisInjectionRx = null;

        /// <summary>
        /// Alarm rows, bound by position to items 0 to 11 of the alarm list built by
        /// InitializeComponent.
        /// </summary>
        private AlarmListViewItem m_alarmSEF;
        private AlarmListViewItem m_alarmLof;
        private AlarmListViewItem m_alarmAisL;
        private AlarmListViewItem m_alarmRdiL;
        private AlarmListViewItem m_alarmAisP;
        private AlarmListViewItem m_alarmRdiP;
        private AlarmListViewItem m_alarmLcdP;
        private AlarmListViewItem m_alarmLopP;
        private AlarmListViewItem m_alarmPlmP;
        private AlarmListViewItem m_alarmUneqP;
        private AlarmListViewItem m_alarmErdiP;
        private AlarmListViewItem m_alarmWisLinkDown;

        /// <summary>
        /// Error rows, bound by position to items 0 to 4 of the error list.
        /// </summary>
        private AlarmListViewItem m_errorB1;
        private AlarmListViewItem m_errorB2;
        private AlarmListViewItem m_errorB3;
        private AlarmListViewItem m_errorReiL;
        private AlarmListViewItem m_errorReiP;

        #endregion

        #region Constructor
        /// <summary>
        /// WisPage Constructor
        /// </summary>
        public WisPage()
        {
            // Must run first, since the designer creates the 12 alarm and 5 error items the casts
            // below index into.
            InitializeComponent();

            // The index order is the only link between designer rows and meanings; reordering the
            // designer items silently remaps labels and values.
            m_alarmSEF = (AlarmListViewItem)m_alarmListView.Items[0];
            m_alarmLof = (AlarmListViewItem)m_alarmListView.Items[1];
            m_alarmAisL = (AlarmListViewItem)m_alarmListView.Items[2];
            m_alarmRdiL = (AlarmListViewItem)m_alarmListView.Items[3];
            m_alarmAisP = (AlarmListViewItem)m_alarmListView.Items[4];
            m_alarmRdiP = (AlarmListViewItem)m_alarmListView.Items[5];
            m_alarmLcdP = (AlarmListViewItem)m_alarmListView.Items[6];
            m_alarmLopP = (AlarmListViewItem)m_alarmListView.Items[7];
            m_alarmPlmP = (AlarmListViewItem)m_alarmListView.Items[8];
            m_alarmUneqP = (AlarmListViewItem)m_alarmListView.Items[9];
            m_alarmErdiP = (AlarmListViewItem)m_alarmListView.Items[10];
            m_alarmWisLinkDown = (AlarmListViewItem)m_alarmListView.Items[11];

            m_errorB1 = (AlarmListViewItem)m_errorListView.Items[0];
            m_errorB2 = (AlarmListViewItem)m_errorListView.Items[1];
            m_errorB3 = (AlarmListViewItem)m_errorListView.Items[2];
            m_errorReiL = (AlarmListViewItem)m_errorListView.Items[3];
            m_errorReiP = (AlarmListViewItem)m_errorListView.Items[4];


        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// RegisterForEvents
        /// </summary>
        protected override void RegisterForEvents()
        {
            // Forces a repaint before subscribing.
            this.Invalidate();
            this.Update();
            // Assumes OnInitializeView already ran, as neither field is null-checked here.
            m_wisPageModel.ModelChanged += 
                new EventHandler(m_wisPageModel_ModelChanged);
            ((WisInjectionRx)m_wisInjectionRx).BaseObjectChanged += 
                new Ralsanex.Protocol.Design.Instrument.NotifyObjectChangedEventHandler(
                m_wisInjectionRx_BaseObjectChanged);
        }//RegisterForEvents
         
        /// <summary>
        /// UnregisterForEvents
        /// </summary>
        protected override void UnregisterForEvents()
        {
            // Each detach is guarded so a page that never initialized can still unregister.
            if(m_wisPageModel != null)
            {
                m_wisPageModel.ModelChanged -=
                    new EventHandler(m_wisPageModel_ModelChanged);
                // Clearing the reference means OnInitializeView must run again before events are
                // registered anew.
                m_wisPageModel = null;
            }

            if (m_wisInjectionRx != null)
            {
                ((WisInjectionRx)m_wisInjectionRx).BaseObjectChanged -=
                    new Ralsanex.Protocol.Design.Instrument.NotifyObjectChangedEventHandler(
                    m_wisInjectionRx_BaseObjectChanged);
                m_wisInjectionRx = null;
            }
        }//UnregisterForEvents

        #endregion

        #region RegisterForEvents related methods
        /// <summary>
        /// Pushes the user's checkbox choice into the model's PLM/UNEQ monitoring value.
        /// </summary>
        private void m_chkEnableDisable_Click(object sender, EventArgs e)
        {
            try
            {
                // Only Checked maps to true; Unchecked and Indeterminate both map to false.
                m_wisPageModel.PlmUneqMonitoringStatus.Value 
                    = this.m_chkEnableDisable.CheckState 
                    == CheckState.Checked ? true : false;
            }
            catch (Exception ex)
            {
                // Failures from the model write are routed to the shared handler instead of
                // escaping the click.
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// A change on the injection receiver only re-applies the unapplicable blanking; it does
        /// not refill the other rows.
        /// </summary>
        private void m_wisInjectionRx_BaseObjectChanged
            (object sender, NotifyObjectChangedEventArgs e)
        {
            UpdateWisInjectioncontrols();
        }

        /// <summary>
        /// Any model change triggers the full refresh path.
        /// </summary>
        private void m_wisPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateTextControls();
        }

        #endregion

        #region RegisterForEvents private methods

        private void UpdateWisControls()
        {
            SetWisControls();
        }

        
        /// <summary>
        /// Overrides whatever FillControl wrote for the PLM-P and UNEQ-P rows: when the model marks
        /// them unapplicable, they show AlarmOff with an empty value cell.
        /// </summary>
        private void UpdateWisInjectioncontrols()
        {
            if(m_wisPageModel.PlmP.DisplayState == DisplayState.Unapplicable)
            {
                this.m_alarmPlmP.AlarmState 
                    = Kernos.Windows.Controls.XAlarmState.AlarmOff;
                this.m_alarmPlmP.SubItems[0].Text = "";
            }
            if(m_wisPageModel.UneqP.DisplayState == DisplayState.Unapplicable)
            {
                this.m_alarmUneqP.AlarmState 
                    = Kernos.Windows.Controls.XAlarmState.AlarmOff;
                this.m_alarmUneqP.SubItems[0].Text = "";
            }

        }
        /// <summary>
        /// Copies each model entry into its row through FillControl. The checkbox gets only its
        /// display state here, because its checked state is synced separately in
        /// UpdateTextControls.
        /// </summary>
        private void SetWisControls()
        {
            m_alarmSEF.FillControl(m_wisPageModel.Sef);
            m_alarmLof.FillControl(m_wisPageModel.Lof);
            m_alarmAisL.FillControl(m_wisPageModel.AisL);
            m_alarmRdiL.FillControl(m_wisPageModel.RdiL);
            m_alarmAisP.FillControl(m_wisPageModel.AisP);
            m_alarmRdiP.FillControl(m_wisPageModel.RdiP);
            m_alarmLcdP.FillControl(m_wisPageModel.LcdP);
            m_alarmLopP.FillControl(m_wisPageModel.LopP);
            m_alarmPlmP.FillControl(m_wisPageModel.PlmP);
            m_alarmUneqP.FillControl(m_wisPageModel.UneqP);
            m_alarmErdiP.FillControl(m_wisPageModel.ErdiP);            
            m_alarmWisLinkDown.FillControl(m_wisPageModel.LinkWis);
            m_chkEnableDisable.DisplayState 
                = m_wisPageModel.PlmUneqMonitoringStatus.DisplayState;
            m_errorB1.FillControl(m_wisPageModel.B1);
            m_errorB2.FillControl(m_wisPageModel.B2);
            m_errorB3.FillControl(m_wisPageModel.B3);
            m_errorReiL.FillControl(m_wisPageModel.ReiL);
            m_errorReiP.FillControl(m_wisPageModel.ReiP);
        }
        #endregion

        #region OnInitializeView

        /// <summary>
        /// LoadStrings - 
        /// </summary>
        protected override void LoadStrings()
        {
            // Heading texts come from the model's string loader, and row texts come from each
            // model entry's Label.
            m_contAlarmSecond.Text = m_wisPageModel.StringLoader.Seconds;
            m_alarmSEF.Text = m_wisPageModel.Sef.Label;
            m_alarmLof.Text = m_wisPageModel.Lof.Label;
            m_alarmAisL.Text = m_wisPageModel.AisL.Label;
            m_alarmRdiL.Text = m_wisPageModel.RdiL.Label;
            m_alarmAisP.Text = m_wisPageModel.AisP.Label;
            m_alarmRdiP.Text = m_wisPageModel.RdiP.Label;
            m_alarmLcdP.Text = m_wisPageModel.LcdP.Label;
            m_alarmLopP.Text = m_wisPageModel.LopP.Label;
            m_alarmPlmP.Text = m_wisPageModel.PlmP.Label;
            m_alarmUneqP.Text = m_wisPageModel.UneqP.Label;
            m_alarmErdiP.Text = m_wisPageModel.ErdiP.Label;            
            m_alarmWisLinkDown.Text = m_wisPageModel.LinkWis.Label;
            m_chkEnableDisable.Text 
                = m_wisPageModel.PlmUneqMonitoringStatus.Label;
            m_contErrorCount.Text = m_wisPageModel.StringLoader.Count;
            m_errorB1.Text = m_wisPageModel.B1.Label;
            m_errorB2.Text = m_wisPageModel.B2.Label;
            m_errorB3.Text = m_wisPageModel.B3.Label;
            m_errorReiL.Text = m_wisPageModel.ReiL.Label;
            m_errorReiP.Text = m_wisPageModel.ReiP.Label;
            m_lblAlarms.Text = m_wisPageModel.StringLoader.Alarms;
            m_lblErrors.Text = m_wisPageModel.StringLoader.Errors;

        }
       
        /// <summary>
        /// Runs the full refill first and the unapplicable blanking second; the reverse order would
        /// let FillControl undo the blanking.
        /// </summary>
        private void UpdateTextControls()
        {
            UpdateWisControls();
            UpdateWisInjectioncontrols();
            if(m_wisPageModel != null)
            {
                // CheckState is written only when it disagrees with the model. For example, model
                // true with the box unchecked sets Checked, and model true with the box already
                // checked changes nothing.
                if(m_wisPageModel.PlmUneqMonitoringStatus.Value &&
                   !m_chkEnableDisable.Checked)
                {
                    m_chkEnableDisable.CheckState = CheckState.Checked;
                }
                else if(!m_wisPageModel.PlmUneqMonitoringStatus.Value &&
                   m_chkEnableDisable.Checked)
                {
                    m_chkEnableDisable.CheckState = CheckState.Unchecked;
                }
            }
        }


        protected override void OnInitializeView()
        {
            // Model instance 1 of the WisPageModel type is requested from the provider.
            m_wisPageModel = (WisPageModel)
                PageModelProvider.GetPageModel(new PageModelID(
                typeof(WisPageModel), 1));
            m_wisInjectionRx = m_wisPageModel.InterfaceLoader.WisInjectionRxInstance;
            // Throws if the model has no injection receiver, before any registration can cast it.
            Guard.ThrowIfParamNull(m_wisInjectionRx, "m_wisInjectionRx");

            
            // Both fields are assigned before the base initialization and the first refresh.
            base.OnInitializeView();
            // Fills rows and the checkbox once, so the page shows current values before any
            // ModelChanged event arrives.
            UpdateTextControls();

        }
        #endregion

    }
}
