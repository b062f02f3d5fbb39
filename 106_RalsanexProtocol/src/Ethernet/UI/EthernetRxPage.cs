/*
 * Shows the receive-side alarms and error counts of port 1 on an Ethernet page, filled from four
 * page models: MAC, PCS, optical and electrical RJ45. OnInitializeView fetches the models and the
 * simplified test configuration, then trims the two designer-built list views down to the rows
 * that port 1's interface type supports. RegisterForEvents requests each model and subscribes to
 * its ModelChanged event; the handlers push model values into row items that the constructor
 * cached by position, and UnregisterForEvents undoes this. The row trimming and the Set methods
 * both split on the same test: 10-gigabit LAN or WAN against every other interface type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;

using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Pcs.Presentation;
using Ralsanex.Protocol.Optical.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Electrical.Presentation;

namespace Ralsanex.Protocol.Ethernet.UI
{
    /// <summary>
    /// Receive page showing the Ethernet alarms and errors of port A.
    /// </summary>
    public class EthernetRxPage : ProtocolPage
    {
        #region Class Members

        /// <summary>
        /// Source of the frequency row's label and, while port 1 is electrical, of its value.
        /// </summary>
        private ElectricalRJ45PageModel m_electricalRJ45PageModel;
        /// <summary>
        /// MAC model: supplies the FCS, jabber, runt, undersize, alignment and collision errors and
        /// the Count column heading.
        /// </summary>
        private MacPageModel            m_macPageModel;
        /// <summary>
        /// Optical model: supplies the LOS alarm and, when not unsupported, the frequency alarm
        /// value.
        /// </summary>
        private OpticalPageModel        m_opticalPageModel;
        /// <summary>
        /// PCS model: supplies link down, local and remote fault, symbol and block errors, and the
        /// Seconds, Alarms and Errors strings.
        /// </summary>
        private PcsPageModel            m_pcsPageModel;

        /// <summary>
        /// Answers port 1's interface type, which decides both which rows are kept and which values
        /// are filled; it is null until OnInitializeView assigns it.
        /// </summary>
        private ISimplifiedTestConfiguration m_simplifiedTestConfiguration;

        /// <summary>
        /// Designer container disposed in Dispose; nothing in this class assigns it, so the null
        /// check there skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Alarm rows, cached by position in m_alarmListView: 0 link down, 1 LOS, 2 frequency, 3
        /// local fault, 4 remote fault.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_alarmLinkDown;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_alarmLos;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_alarmFrequency;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_alarmLocalFault;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_alarmRemoteFault;
        /// <summary>
        /// Error rows, cached by position in m_errorListView: 0 symbol, 1 block, 2 FCS, 3
        /// alignment, 4 jabber, 5 runt, 6 undersize, 7 collision, 8 late collision, 9 excessive
        /// collision.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_errorSymbol;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_errorBlock;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_errorFcs;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_errorAlignment;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_errorJabber;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_errorRunt;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_errorUndersize;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_errorCollision;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_errorLateColl;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem    m_errorExcColl;

        /// <summary>
        /// Alarm list view control that represents all alarms on page
        /// </summary>
        /// <unitTestElementValue>AlarmList</unitTestElementValue>
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_alarmListView;
    
        /// <summary>
        /// Header over the alarm list's second column, texted from the PCS string loader.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_contAlarmSecond;

        /// <summary>
        /// Error list with ten designer rows; five remain for 10-gigabit LAN or WAN and nine for
        /// any other interface type.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_errorListView;
        /// <summary>
        /// Header over the error list's second column, texted from the MAC string loader.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_contErrorCount;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblAlarms;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblErrors;
 
        #endregion
        #region ctor/OnLeave/Dispose

        #region Constructor

        /// <summary>
        /// Constructor for this class
        /// </summary>
        public EthernetRxPage()
        {
            // Must run first: it creates the list views and the rows that the lines below index
            // into.
            InitializeComponent();

            // Rows are taken by position, so the order of items in InitializeComponent decides
            // which alarm each field stands for; reordering the designer rows would swap labels
            // and values. The fields keep these references even after ResizeAlarmsErrorsGroupBoxes
            // removes rows from the lists.
            m_alarmLinkDown = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_alarmListView.Items[0];
            m_alarmLos = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_alarmListView.Items[1];
            m_alarmFrequency = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_alarmListView.Items[2];
            m_alarmLocalFault = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_alarmListView.Items[3];
            m_alarmRemoteFault = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_alarmListView.Items[4];

            // The error list's ten rows are taken the same way, index 0 through 9.
            m_errorSymbol = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_errorListView.Items[0];
            m_errorBlock = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_errorListView.Items[1];
            m_errorFcs = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_errorListView.Items[2];
            m_errorAlignment = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_errorListView.Items[3];
            m_errorJabber = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_errorListView.Items[4];
            m_errorRunt = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_errorListView.Items[5];
            m_errorUndersize = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_errorListView.Items[6];
            m_errorCollision = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_errorListView.Items[7];
            m_errorLateColl = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_errorListView.Items[8];
            m_errorExcColl = (Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)(object)m_errorListView.Items[9];
        }
        #endregion

        #region ctor/OnLeave/Dispose

        /// <summary>
        /// Registers the controls for automation
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            // Only the two column headers are registered here, before the base implementation is
            // called.
            RegisterControl(m_contAlarmSecond);
            RegisterControl(m_contErrorCount);

            base.RegisterControlsForAutomation();
        }
        #endregion

        #endregion
        #region ProtocolPage overrides

        /// <summary>
        /// Register for events here.
        /// </summary>
        protected override void RegisterForEvents()
        {     

            // All four models are requested before any handler is attached; UnregisterForEvents
            // releases each of them again.
            m_macPageModel.Request();
            m_pcsPageModel.Request();
            m_opticalPageModel.Request();
            m_electricalRJ45PageModel.Request();

            // Only the optical and electrical models get StateChanged handlers, which re-request
            // and resubscribe when the model becomes Ready and unsubscribe and release it when it
            // is Disconnecting.
            m_opticalPageModel.StateChanged += new EventHandler<PageModelStateChangedEventArgs>(m_opticalPageModel_StateChanged);
            m_electricalRJ45PageModel.StateChanged += new EventHandler<PageModelStateChangedEventArgs>(m_electricalRJ45PageModel_StateChanged);
            //Register MAC Events
            m_macPageModel.ModelChanged += new EventHandler(m_macPageModel_ModelChanged);
            //Register Pcs Events            
            m_pcsPageModel.ModelChanged += new EventHandler(m_pcsPageModel_ModelChanged);
            //Register OpticalRx Events
            m_opticalPageModel.ModelChanged += new EventHandler(m_opticalPageModel_ModelChanged);
            //Register ElectricalRj45 Events
            m_electricalRJ45PageModel.ModelChanged += new EventHandler(m_electricalRJ45PageModel_ModelChanged);
            
        }

        /// <summary>
        /// Unregister for events here.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            //Unregister MAC Events
            m_macPageModel.ModelChanged -= new EventHandler(m_macPageModel_ModelChanged);
            //Unregister Pcs Events
            m_pcsPageModel.ModelChanged -= new EventHandler(m_pcsPageModel_ModelChanged);
            //Release the Page Model
            m_macPageModel.Release();
            // Each model is unsubscribed before it is released, mirroring RegisterForEvents.
            m_pcsPageModel.Release();
            //Unregister OpticalRx Events
            m_opticalPageModel.StateChanged -= new EventHandler<PageModelStateChangedEventArgs>(m_opticalPageModel_StateChanged);
            // Removing a freshly created delegate works because delegates with the same target and
            // method compare equal.
            m_opticalPageModel.ModelChanged -= new EventHandler(m_opticalPageModel_ModelChanged);
            //Release the Page Model
            m_opticalPageModel.Release();

            //Unregister ElectricalRj45 Events
            m_electricalRJ45PageModel.StateChanged -= new EventHandler<PageModelStateChangedEventArgs>(m_electricalRJ45PageModel_StateChanged);
            m_electricalRJ45PageModel.ModelChanged -= new EventHandler(m_electricalRJ45PageModel_ModelChanged);
            //Release the Page Model
            m_electricalRJ45PageModel.Release();
        }


        #endregion
        #region PageModel Event Handlers


        /// <summary>
        /// This is the method that receives updates from the MAC Page Model.
        /// </summary>
        private void m_macPageModel_ModelChanged(object sender, EventArgs e)
        {

            // Update the MAC Alarms and Errors.
            UpdateMacControls();

        }        

        /// <summary>
        /// This is the method that receives updates from the Pcs Page Model.
        /// </summary>
        private void m_pcsPageModel_ModelChanged(object sender, EventArgs e)
        {

            // Update the Pcs Alarms and Errors.
            UpdatePcsControls();

        }
         
        /// <summary>
        /// This is the method that receives updates from the ELectricalRj45 Configuration Page Model.
        /// </summary>
        private void m_electricalRJ45PageModel_ModelChanged(object sender, EventArgs e)
        {
            // Electrical updates apply only while port 1 is electrical, so the RJ45 model does not
            // overwrite the shared frequency row on other interfaces; optical updates carry no
            // such check.
            if (m_simplifiedTestConfiguration.GetInterfaceType(EPortId.PortId1) == EInterfaceType.TestInterfaceTypeElectrical)
            {
                UpdateElectricalRJ45Controls();
            }
        }
        
        /// <summary>
        /// This is the method that receives updates from the OpticalRx Configuration Page Model.
        /// </summary>
        private void m_opticalPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Update the Optical Alarms.
            UpdateOpticalControls();
        }
        

        /// <summary>
        /// This is an event handler for StateChanged events raised by an PageModel.
        /// </summary>
        private void m_opticalPageModel_StateChanged(object sender, PageModelStateChangedEventArgs e)
        {
            // On Ready the model is requested and the handler added; on Disconnecting the handler
            // is removed and the model released; any other state is ignored.
            if (e.NewState == PageModelState.Ready)
            {

                // Request from the page model.
                m_opticalPageModel.Request();
                // Receive updates from the page model.
                m_opticalPageModel.ModelChanged += new EventHandler(m_opticalPageModel_ModelChanged);
            }
            else if (e.NewState == PageModelState.Disconnecting)
            {
                // Stop receiving updates.
                m_opticalPageModel.ModelChanged -= new EventHandler(m_opticalPageModel_ModelChanged);
                // Release from the page model.
                m_opticalPageModel.Release();
            }
        }

        /// <summary>
        /// Same Ready and Disconnecting handling as the optical handler, applied to the electrical
        /// RJ45 model.
        /// </summary>
        private void m_electricalRJ45PageModel_StateChanged(object sender, PageModelStateChangedEventArgs e)
        {
            if (e.NewState == PageModelState.Ready)
            {

                // Request from the page model.
                m_electricalRJ45PageModel.Request();
                // Receive updates from the page model.
                m_electricalRJ45PageModel.ModelChanged += new EventHandler(m_electricalRJ45PageModel_ModelChanged);
            }
            else if (e.NewState == PageModelState.Disconnecting)
            {
                // Stop receiving updates.
                m_electricalRJ45PageModel.ModelChanged -= new EventHandler(m_electricalRJ45PageModel_ModelChanged);
                // Release from the page model.
                m_electricalRJ45PageModel.Release();
            }
        }
           
        #endregion

        #region Member Functions

        /// <summary>
        /// This is the common method that updates Mac alarms and errors
        /// </summary>
        private void UpdateMacControls()
        {
            // Each Update method only forwards to its Set counterpart.
            SetMacControls();
        }

        /// <summary>
        /// This is the common method that updates Pcs alarms and errors
        /// </summary>
        private void UpdatePcsControls()
        {
            SetPcsControls();
        }
 
        /// <summary>
        /// This is the common method that updates ElectricalRJ45
        /// </summary>
        private void UpdateElectricalRJ45Controls()
        {
            SetElectricalRJ45Controls();
        }

        /// <summary>
        /// This is the common method that updates OpticalRx
        /// </summary>
        private void UpdateOpticalControls()
        {
            SetOpticalControls();
        }

        /// <summary>
        /// This updates the Alarms and errors in the RX Page
        /// </summary>
        private void SetMacControls()
        {
            // Port 1's interface type is read again on each MAC update.
            EInterfaceType interfaceType = m_simplifiedTestConfiguration.GetInterfaceType(EPortId.PortId1);

            // Alignment and collision counts are filled only for types other than 10-gigabit LAN
            // and WAN, the same split ResizeAlarmsErrorsGroupBoxes uses to remove those rows; FCS,
            // jabber, runt and undersize are filled for every type, matching the rows neither
            // branch removes.
            if (interfaceType != EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN && interfaceType != EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                m_errorAlignment.FillControl(m_macPageModel.Alignment);
                m_errorCollision.FillControl(m_macPageModel.Collision);
                m_errorExcColl.FillControl(m_macPageModel.ExcessiveCollision);
                m_errorLateColl.FillControl(m_macPageModel.LateCollision);
            }
      
            //Error 
            m_errorFcs.FillControl(m_macPageModel.FCS);
            m_errorJabber.FillControl(m_macPageModel.Jabber);
            m_errorRunt.FillControl(m_macPageModel.Runt); 
            m_errorUndersize.FillControl(m_macPageModel.Undersize);
        }

        /// <summary>
        /// Fills the PCS rows: link down always, then local fault, remote fault and block error for
        /// 10-gigabit LAN or WAN, otherwise the symbol error.
        /// </summary>
        private void SetPcsControls()
        {
            // Alarms

            m_alarmLinkDown.FillControl(m_pcsPageModel.LinkDown);

            EInterfaceType interfaceType = m_simplifiedTestConfiguration.GetInterfaceType(EPortId.PortId1);

            // Example: for an electrical port the else branch runs and fills m_errorSymbol, while
            // the local and remote fault rows, removed from the list at initialization, are left
            // untouched.
            if (interfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN || interfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                //EthRx has Dedicated Local and Remote Faults                
                m_alarmLocalFault.FillControl(m_pcsPageModel.LocalFault);
                m_alarmRemoteFault.FillControl(m_pcsPageModel.RemoteFault);

                //EthRx has dedicated BlockError
                m_errorBlock.FillControl(m_pcsPageModel.BlockError);
            }
            else
            {                
                //rj45 and optical have a dedicated symbol error.
                m_errorSymbol.FillControl(m_pcsPageModel.Symbol);
            }
            
        }
          
        /// <summary>
        /// This updates the Alarms and errors for Electrical Rj45
        /// </summary>
        private void SetElectricalRJ45Controls()
        {
            //Electrical RJ45 has dedicated Frequency Alarm
            if (m_electricalRJ45PageModel.FrequencyAlarm.DisplayState != DisplayState.Unsupported)
            {
                // m_alarmFrequency is shared with SetOpticalControls, so the row shows whichever
                // model updated it last; an Unsupported display state leaves the previous value in
                // place.
                m_alarmFrequency.FillControl(m_electricalRJ45PageModel.FrequencyAlarm);
            }
        }

        /// <summary>
        /// This updates the Alarms and errors for Optical Rx module
        /// </summary>
        private void SetOpticalControls()
        {
            
            //Optical Rx has Dedicated Frequency Alarm
             if (m_opticalPageModel.FrequencyAlarm.DisplayState != DisplayState.Unsupported)
             {
                 // Same guard as the electrical path; LOS below is filled on every optical update
                 // whatever the interface type.
                 m_alarmFrequency.FillControl(m_opticalPageModel.FrequencyAlarm);
             }

            //Optical Rx has dedicated LOS Alarm 
            m_alarmLos.FillControl(m_opticalPageModel.LOS);
        }

 
        #endregion

        #region Resources

        /// <summary>
        /// Loads strings to the labels in the Single Port Ethernet RX page. Strings are retrieved from the string loader
        /// that is provided by the page model.
        /// </summary>
        protected override void LoadStrings()
        {
            // Reads the page models, so it needs them assigned by OnInitializeView first.
            m_contAlarmSecond.Text = m_pcsPageModel.StringLoader.Seconds;
            m_contErrorCount.Text  = m_macPageModel.StringLoader.Count;

            m_alarmLinkDown.Text  = m_pcsPageModel.LinkDown.Label;
            m_alarmLos.Text       = m_opticalPageModel.LOS.Label;
            // The frequency row's label always comes from the electrical model, even when its
            // value is filled from the optical model.
            m_alarmFrequency.Text = m_electricalRJ45PageModel.FrequencyAlarm.Label;
            m_alarmLocalFault.Text = m_pcsPageModel.LocalFault.Label;
            m_alarmRemoteFault.Text = m_pcsPageModel.RemoteFault.Label;

            // Labels are set on all fifteen cached rows, including those removed from the lists
            // for the current interface type.
            m_errorSymbol.Text    = m_pcsPageModel.Symbol.Label;
            m_errorBlock.Text     = m_pcsPageModel.BlockError.Label;

            m_errorFcs.Text       = m_macPageModel.FCS.Label;
            m_errorAlignment.Text = m_macPageModel.Alignment.Label;
            m_errorJabber.Text    = m_macPageModel.Jabber.Label;
            m_errorRunt.Text      = m_macPageModel.Runt.Label;
            m_errorUndersize.Text = m_macPageModel.Undersize.Label;
            m_errorCollision.Text = m_macPageModel.Collision.Label;
            m_errorLateColl.Text  = m_macPageModel.LateCollision.Label;
            m_errorExcColl.Text   = m_macPageModel.ExcessiveCollision.Label;

            m_lblAlarms.Text  = m_pcsPageModel.StringLoader.Alarms;
            m_lblErrors.Text  = m_pcsPageModel.StringLoader.Errors;
        }


        /// <summary>
        /// If the selected interface doesn't support certain error and alarm counts, they are removed from 
        /// the list controls.
        /// </summary>
        private void ResizeAlarmsErrorsGroupBoxes()
        {
            //Removes the Unneccesary Alarms/Errors from the list
            EInterfaceType interfaceType = m_simplifiedTestConfiguration.GetInterfaceType(EPortId.PortId1);

            // 10-gigabit LAN or WAN keeps every alarm row and drops five error rows; any other
            // type drops the local and remote fault alarms and the block error. The removals use
            // fixed indices, so a second run would remove further rows.
            if (interfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN || interfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                //No symbol, alignment or collision errors
                m_errorListView.Items.RemoveAt(9);
                // Indices go from highest to lowest so each still points at its designer row:
                // removing 0 first would shift row 9 to position 8 and make RemoveAt(9) fail on
                // the nine-item list.
                m_errorListView.Items.RemoveAt(8);
                m_errorListView.Items.RemoveAt(7);
                m_errorListView.Items.RemoveAt(3);
                // Index 0 is the symbol error; after the five removals the list holds block, FCS,
                // jabber, runt and undersize.
                m_errorListView.Items.RemoveAt(0);
                
            }
            else
            {
                //No Local and Remote Faults and no block error
                m_alarmListView.Items.RemoveAt(4);
                // Again descending: 4 (remote fault) goes before 3 (local fault), leaving link
                // down, LOS and frequency.
                m_alarmListView.Items.RemoveAt(3);

                // Removes the block error, leaving nine error rows.
                m_errorListView.Items.RemoveAt(1);
                
            }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Called by the framework to initialize the view.
        /// </summary>
        /// 
        protected override void OnInitializeView()
        {
            // Base initialization runs first; the lines below then fetch the models through
            // PageModelProvider.
            base.OnInitializeView();

            // Create Page Model
            PageModelID modelID1 = new PageModelID(typeof(Ralsanex.Protocol.Mac.Presentation.MacPageModel), 1);
            // Every model is looked up with instance number 1 and cast to its concrete type, so
            // the cast throws if the provider returns another type.
            m_macPageModel = (MacPageModel)PageModelProvider.GetPageModel(modelID1);

            //Pcs
            PageModelID modelID2 = new PageModelID(typeof(Ralsanex.Protocol.Pcs.Presentation.PcsPageModel), 1);
            m_pcsPageModel = (PcsPageModel)PageModelProvider.GetPageModel(modelID2);

            //Electrical RJ45
            PageModelID modelID3 = new PageModelID(typeof(Ralsanex.Protocol.Electrical.Presentation.ElectricalRJ45PageModel), 1);
            m_electricalRJ45PageModel = (ElectricalRJ45PageModel)PageModelProvider.GetPageModel(modelID3);

            PageModelID modelID4 = new PageModelID(typeof(Ralsanex.Protocol.Optical.Presentation.OpticalPageModel), 1);
            m_opticalPageModel = (OpticalPageModel)PageModelProvider.GetPageModel(modelID4);

            // Must be assigned before ResizeAlarmsErrorsGroupBoxes, which reads port 1's interface
            // type from it.
            m_simplifiedTestConfiguration = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>().SimplifiedTestConfigurationModel;

            // The alarms and errors present in the Rx page depend on the interface type
            // The early call is required to remove the items not supported
            ResizeAlarmsErrorsGroupBoxes();
        }

        /// <summary>
        /// Implements the dipose pattern, disposes of resources used by this class.
        /// </summary>
        /// <param name="disposing">true if m_container objects are to be disposed, otherwise false.</param>
        protected override void Dispose(bool disposing)
        {	
            // Only the designer container is disposed here; the page models are released in
            // UnregisterForEvents.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called whether or not disposing is true.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem1 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem2 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem3 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem4 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem5 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem6 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem7 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem8 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem9 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem9 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem10 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem10 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem11 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem11 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem12 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem12 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem13 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem13 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem14 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem14 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem15 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem15 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_alarmListView = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_contAlarmSecond = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_errorListView = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_contErrorCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblAlarms = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblErrors = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.SuspendLayout();
            // 
            // m_alarmListView
            // 
            this.m_alarmListView.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_alarmListView.AlarmOffForeColor = System.Drawing.Color.Black;
            this.m_alarmListView.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_alarmListView.AlarmOnForeColor = System.Drawing.Color.White;
            this.m_alarmListView.BackColor = System.Drawing.Color.Transparent;
            this.m_alarmListView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 100;
            xAlarmListViewColumn2.Width = 75;
            this.m_alarmListView.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2});
            this.m_alarmListView.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_alarmListView.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_alarmListView.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_alarmListView.HistoryIndicatorPresent = true;
            this.m_alarmListView.HistoryIndicatorWidth = 16;
            this.m_alarmListView.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_alarmListView.ItemHeight = 22;
            alarmListViewItem1.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem1.Enabled = true;
            alarmListViewItem1.HistoryIndicatorPresent = true;
            alarmListViewItem1.HistoryOn = true;
            alarmListViewItem1.InheritFont = true;
            alarmListViewItem1.InheritHistoryIndicatorPresence = true;
            alarmListViewItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem1.Enabled = false;
            xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem1.InheritFont = true;
            xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem1.Text = null;
            alarmListViewItem1.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem1});
            alarmListViewItem1.Text = null;
            alarmListViewItem2.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem2.Enabled = true;
            alarmListViewItem2.HistoryIndicatorPresent = true;
            alarmListViewItem2.HistoryOn = true;
            alarmListViewItem2.InheritFont = true;
            alarmListViewItem2.InheritHistoryIndicatorPresence = true;
            alarmListViewItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem2.Enabled = false;
            xAlarmListViewSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem2.InheritFont = true;
            xAlarmListViewSubItem2.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem2.Text = null;
            alarmListViewItem2.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem2});
            alarmListViewItem2.Text = null;
            alarmListViewItem3.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem3.Enabled = true;
            alarmListViewItem3.HistoryIndicatorPresent = true;
            alarmListViewItem3.HistoryOn = true;
            alarmListViewItem3.InheritFont = true;
            alarmListViewItem3.InheritHistoryIndicatorPresence = true;
            alarmListViewItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem3.Enabled = false;
            xAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem3.InheritFont = true;
            xAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem3.Text = null;
            alarmListViewItem3.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem3});
            alarmListViewItem3.Text = null;
            alarmListViewItem4.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem4.Enabled = true;
            alarmListViewItem4.HistoryIndicatorPresent = true;
            alarmListViewItem4.HistoryOn = true;
            alarmListViewItem4.InheritFont = true;
            alarmListViewItem4.InheritHistoryIndicatorPresence = true;
            alarmListViewItem4.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem4.Enabled = false;
            xAlarmListViewSubItem4.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem4.InheritFont = true;
            xAlarmListViewSubItem4.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem4.Text = null;
            alarmListViewItem4.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem4});
            alarmListViewItem4.Text = null;
            alarmListViewItem5.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem5.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem5.Enabled = true;
            alarmListViewItem5.HistoryIndicatorPresent = true;
            alarmListViewItem5.HistoryOn = true;
            alarmListViewItem5.InheritFont = true;
            alarmListViewItem5.InheritHistoryIndicatorPresence = true;
            alarmListViewItem5.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem5.Enabled = false;
            xAlarmListViewSubItem5.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem5.InheritFont = true;
            xAlarmListViewSubItem5.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem5.Text = null;
            alarmListViewItem5.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem5});
            alarmListViewItem5.Text = null;
            this.m_alarmListView.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            alarmListViewItem1,
            alarmListViewItem2,
            alarmListViewItem3,
            alarmListViewItem4,
            alarmListViewItem5});
            this.m_alarmListView.Location = new System.Drawing.Point(8, 45);
            this.m_alarmListView.Name = "m_alarmListView";
            this.m_alarmListView.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_alarmListView.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_alarmListView.Size = new System.Drawing.Size(262, 114);
            this.m_alarmListView.TabIndex = 197;
            this.m_alarmListView.Text = "xAlarmListView2";
            // 
            // m_contAlarmSecond
            // 
            this.m_contAlarmSecond.AvsRegistrationName = null;
            this.m_contAlarmSecond.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_contAlarmSecond.ControlIDString = "m_lblSecondsFL";
            this.m_contAlarmSecond.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_contAlarmSecond.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_contAlarmSecond.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_contAlarmSecond.Location = new System.Drawing.Point(141, 20);
            this.m_contAlarmSecond.Name = "m_contAlarmSecond";
            this.m_contAlarmSecond.Size = new System.Drawing.Size(114, 22);
            this.m_contAlarmSecond.TabIndex = 196;
            this.m_contAlarmSecond.Text = "Seconds";
            this.m_contAlarmSecond.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_errorListView
            // 
            this.m_errorListView.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_errorListView.AlarmOffForeColor = System.Drawing.Color.Black;
            this.m_errorListView.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_errorListView.AlarmOnForeColor = System.Drawing.Color.White;
            this.m_errorListView.BackColor = System.Drawing.Color.Transparent;
            this.m_errorListView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn3.Width = 100;
            xAlarmListViewColumn4.Width = 100;
            this.m_errorListView.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn3,
            xAlarmListViewColumn4});
            this.m_errorListView.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_errorListView.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_errorListView.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_errorListView.HistoryIndicatorPresent = true;
            this.m_errorListView.HistoryIndicatorWidth = 16;
            this.m_errorListView.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_errorListView.ItemHeight = 22;
            alarmListViewItem6.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem6.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem6.Enabled = true;
            alarmListViewItem6.HistoryIndicatorPresent = true;
            alarmListViewItem6.HistoryOn = true;
            alarmListViewItem6.InheritFont = true;
            alarmListViewItem6.InheritHistoryIndicatorPresence = true;
            alarmListViewItem6.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem6.Enabled = false;
            xAlarmListViewSubItem6.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem6.InheritFont = true;
            xAlarmListViewSubItem6.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem6.Text = null;
            alarmListViewItem6.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem6});
            alarmListViewItem6.Text = null;
            alarmListViewItem7.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem7.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem7.Enabled = true;
            alarmListViewItem7.HistoryIndicatorPresent = true;
            alarmListViewItem7.HistoryOn = true;
            alarmListViewItem7.InheritFont = true;
            alarmListViewItem7.InheritHistoryIndicatorPresence = true;
            alarmListViewItem7.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem7.Enabled = false;
            xAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem7.InheritFont = true;
            xAlarmListViewSubItem7.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem7.Text = null;
            alarmListViewItem7.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem7});
            alarmListViewItem7.Text = null;
            alarmListViewItem8.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem8.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem8.Enabled = true;
            alarmListViewItem8.HistoryIndicatorPresent = true;
            alarmListViewItem8.HistoryOn = true;
            alarmListViewItem8.InheritFont = true;
            alarmListViewItem8.InheritHistoryIndicatorPresence = true;
            alarmListViewItem8.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem8.Enabled = false;
            xAlarmListViewSubItem8.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem8.InheritFont = true;
            xAlarmListViewSubItem8.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem8.Text = null;
            alarmListViewItem8.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem8});
            alarmListViewItem8.Text = null;
            alarmListViewItem9.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem9.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem9.Enabled = true;
            alarmListViewItem9.HistoryIndicatorPresent = true;
            alarmListViewItem9.HistoryOn = true;
            alarmListViewItem9.InheritFont = true;
            alarmListViewItem9.InheritHistoryIndicatorPresence = true;
            alarmListViewItem9.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem9.Enabled = false;
            xAlarmListViewSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem9.InheritFont = true;
            xAlarmListViewSubItem9.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem9.Text = null;
            alarmListViewItem9.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem9});
            alarmListViewItem9.Text = null;
            alarmListViewItem10.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem10.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem10.Enabled = true;
            alarmListViewItem10.HistoryIndicatorPresent = true;
            alarmListViewItem10.HistoryOn = true;
            alarmListViewItem10.InheritFont = true;
            alarmListViewItem10.InheritHistoryIndicatorPresence = true;
            alarmListViewItem10.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem10.Enabled = false;
            xAlarmListViewSubItem10.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem10.InheritFont = true;
            xAlarmListViewSubItem10.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem10.Text = null;
            alarmListViewItem10.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem10});
            alarmListViewItem10.Text = null;
            alarmListViewItem11.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem11.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem11.Enabled = true;
            alarmListViewItem11.HistoryIndicatorPresent = true;
            alarmListViewItem11.HistoryOn = true;
            alarmListViewItem11.InheritFont = true;
            alarmListViewItem11.InheritHistoryIndicatorPresence = true;
            alarmListViewItem11.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem11.Enabled = false;
            xAlarmListViewSubItem11.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem11.InheritFont = true;
            xAlarmListViewSubItem11.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem11.Text = null;
            alarmListViewItem11.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem11});
            alarmListViewItem11.Text = null;
            alarmListViewItem12.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem12.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem12.Enabled = true;
            alarmListViewItem12.HistoryIndicatorPresent = true;
            alarmListViewItem12.HistoryOn = true;
            alarmListViewItem12.InheritFont = true;
            alarmListViewItem12.InheritHistoryIndicatorPresence = true;
            alarmListViewItem12.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem12.Enabled = false;
            xAlarmListViewSubItem12.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem12.InheritFont = true;
            xAlarmListViewSubItem12.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem12.Text = null;
            alarmListViewItem12.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem12});
            alarmListViewItem12.Text = null;
            alarmListViewItem13.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem13.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem13.Enabled = true;
            alarmListViewItem13.HistoryIndicatorPresent = true;
            alarmListViewItem13.HistoryOn = true;
            alarmListViewItem13.InheritFont = true;
            alarmListViewItem13.InheritHistoryIndicatorPresence = true;
            alarmListViewItem13.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem13.Enabled = false;
            xAlarmListViewSubItem13.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem13.InheritFont = true;
            xAlarmListViewSubItem13.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem13.Text = null;
            alarmListViewItem13.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem13});
            alarmListViewItem13.Text = null;
            alarmListViewItem14.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem14.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem14.Enabled = true;
            alarmListViewItem14.HistoryIndicatorPresent = true;
            alarmListViewItem14.HistoryOn = true;
            alarmListViewItem14.InheritFont = true;
            alarmListViewItem14.InheritHistoryIndicatorPresence = true;
            alarmListViewItem14.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem14.Enabled = false;
            xAlarmListViewSubItem14.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem14.InheritFont = true;
            xAlarmListViewSubItem14.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem14.Text = null;
            alarmListViewItem14.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem14});
            alarmListViewItem14.Text = null;
            alarmListViewItem15.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem15.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem15.Enabled = true;
            alarmListViewItem15.HistoryIndicatorPresent = true;
            alarmListViewItem15.HistoryOn = true;
            alarmListViewItem15.InheritFont = true;
            alarmListViewItem15.InheritHistoryIndicatorPresence = true;
            alarmListViewItem15.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem15.Enabled = false;
            xAlarmListViewSubItem15.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem15.InheritFont = true;
            xAlarmListViewSubItem15.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem15.Text = null;
            alarmListViewItem15.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem15});
            alarmListViewItem15.Text = null;
            this.m_errorListView.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            alarmListViewItem6,
            alarmListViewItem7,
            alarmListViewItem8,
            alarmListViewItem9,
            alarmListViewItem10,
            alarmListViewItem11,
            alarmListViewItem12,
            alarmListViewItem13,
            alarmListViewItem14,
            alarmListViewItem15});
            this.m_errorListView.Location = new System.Drawing.Point(299, 45);
            this.m_errorListView.Name = "m_errorListView";
            this.m_errorListView.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_errorListView.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_errorListView.Size = new System.Drawing.Size(273, 221);
            this.m_errorListView.TabIndex = 200;
            this.m_errorListView.Text = "xAlarmListView2";
            // 
            // m_contErrorCount
            // 
            this.m_contErrorCount.AvsRegistrationName = null;
            this.m_contErrorCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_contErrorCount.ControlIDString = "m_lblSecondsFL";
            this.m_contErrorCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_contErrorCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_contErrorCount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_contErrorCount.Location = new System.Drawing.Point(447, 20);
            this.m_contErrorCount.Name = "m_contErrorCount";
            this.m_contErrorCount.Size = new System.Drawing.Size(125, 22);
            this.m_contErrorCount.TabIndex = 199;
            this.m_contErrorCount.Text = "Count";
            this.m_contErrorCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblAlarms
            // 
            this.m_lblAlarms.AvsRegistrationName = null;
            this.m_lblAlarms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAlarms.ControlIDString = "a200CompUILabel1";
            this.m_lblAlarms.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblAlarms.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAlarms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarms.Location = new System.Drawing.Point(25, 20);
            this.m_lblAlarms.Name = "m_lblAlarms";
            this.m_lblAlarms.Size = new System.Drawing.Size(101, 22);
            this.m_lblAlarms.TabIndex = 201;
            this.m_lblAlarms.Text = "Alarms";
            this.m_lblAlarms.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblErrors
            // 
            this.m_lblErrors.AvsRegistrationName = null;
            this.m_lblErrors.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblErrors.ControlIDString = "a200CompUILabel2";
            this.m_lblErrors.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblErrors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrors.Location = new System.Drawing.Point(316, 21);
            this.m_lblErrors.Name = "m_lblErrors";
            this.m_lblErrors.Size = new System.Drawing.Size(104, 21);
            this.m_lblErrors.TabIndex = 202;
            this.m_lblErrors.Text = "Errors";
            this.m_lblErrors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EthernetRxPage
            // 
            this.Controls.Add(this.m_lblErrors);
            this.Controls.Add(this.m_lblAlarms);
            this.Controls.Add(this.m_alarmListView);
            this.Controls.Add(this.m_contAlarmSecond);
            this.Controls.Add(this.m_errorListView);
            this.Controls.Add(this.m_contErrorCount);
            this.Name = "EthernetRxPage";
            this.Size = new System.Drawing.Size(616, 365);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
