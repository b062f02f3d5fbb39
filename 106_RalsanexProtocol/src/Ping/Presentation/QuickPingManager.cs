/*
 * Runs a one-off ping for callers outside the ping module and reports its outcome in a message
 * box. Both public entry points share one path: outside demo mode they request the ping and port
 * page models once, hook their ModelChanged events to UpdatePingControls, write the destination
 * and mode into the ping model, show a wait indicator and finally switch the quick ping status on.
 * UpdatePingControls then follows the ping model's records, tracks QuickPingState and raises
 * QuickPingStateChanged. Once an attempt has succeeded or failed, or three records exist, it
 * unhooks and releases both models and shows the result.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.UIActivityIndicator;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Protocol.Ping.Presentation
{
    /// <summary>
    /// Defines a class that receives requests from out of the original module to Pings 
    /// and coordinates them to avoid multiple configurations of the instrument.
    /// </summary>	
    public class QuickPingManager : IQuickPingService, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Wait indicator shown while a quick ping runs; UpdatePingControls treats null as no
        /// result being awaited, so it must be cleared whenever the indicator is disposed.
        /// </summary>
        private IUIActivityIndicator m_startWaitMessage = null;
        /// <summary>
        /// Ping page model shared with the ping module; it is requested on first use and released
        /// once the result has been shown.
        /// </summary>
        private readonly PingPageModel m_pingPageModel;
        /// <summary>
        /// Port page model; besides supplying model changes, its IPVersion selection decides which
        /// address range is reported on errors.
        /// </summary>
        private readonly EthernetPortPageModel m_portPageModel;
        private readonly IGlobalizationServices m_globalizationServices;
        private readonly IClientApplicationInfo m_applicationInfo;
        private readonly IClientExceptionHandlerService m_exceptionHandlerService;
        /// <summary>
        /// Defines the form used to synchronize the response of the ping process.
        /// </summary>
        private Form m_synchronizationForm;

        /// <summary>
        /// Defines a variable that tells if the ping has already been requested.
        /// </summary>
        private bool m_pingPageModelRequestedFlag;
        /// <summary>
        /// Defines a variable that tells if the port has already been requested.
        /// </summary>
        private bool m_portPageModelRequestedFlag;
        /// <summary>
        /// Defines a variable that indicates the state of the ping module.
        /// </summary>
        private DisplayState m_quickPingState = DisplayState.Unapplicable;

        /// <summary>
        /// Defines an event to notify when the state of ping module occurs.
        /// </summary>
        private event EventHandler QuickPingStateChangedImpl;
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="QuickPingManager"/> class.
        /// </summary>
        /// <param name="pingPageModel">Defines the <see cref="PingPageModel"/> instance.</param>
        /// <param name="portPageModel">Defines the <see cref="EthernetPortPageModel"/> instance.</param>
        /// <param name="globalizationServices">Defines the <see cref="IGlobalizationServices"/> instance.</param>
        /// <param name="applicationInfo">Defines the <see cref="IClientApplicationInfo"/> instance.</param>
        /// <param name="exceptionHandlerService">Defines the <see cref="IClientExceptionHandlerService"/> instance.</param>
        public QuickPingManager(
            PingPageModel pingPageModel,
            EthernetPortPageModel portPageModel,
            IGlobalizationServices globalizationServices,
            IClientApplicationInfo applicationInfo,
            IClientExceptionHandlerService exceptionHandlerService)
        {
            // Each dependency is checked up front so a missing one fails at construction rather
            // than during a ping.
            Kernos.Framework.Core.Guard.ThrowIfParamNull(pingPageModel, "pingPageModel");
            Kernos.Framework.Core.Guard.ThrowIfParamNull(portPageModel, "portPageModel");
            Kernos.Framework.Core.Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
            Kernos.Framework.Core.Guard.ThrowIfParamNull(applicationInfo, "applicationArguments");
            Kernos.Framework.Core.Guard.ThrowIfParamNull(exceptionHandlerService, "exceptionHandlerService");
            m_pingPageModel = pingPageModel;
            m_portPageModel = portPageModel;
            m_globalizationServices = globalizationServices;
            m_applicationInfo = applicationInfo;
            m_exceptionHandlerService = exceptionHandlerService;
        }

        #region IQuickPingService Members

        /// <summary>
        /// Gets the current state of the QuickPing Service.
        /// </summary>
        /// <value>The state of the quick ping.</value>
        public DisplayState QuickPingState
        {
            // Unapplicable while idle and Pending while the ping model reports an active quick
            // ping.
            get { return m_quickPingState; }
        }

        /// <summary>
        /// Defines a method to invoke the QuickPingStateChanged Event.
        /// </summary>
        public event EventHandler QuickPingStateChanged
        {
            // Subscriptions are forwarded to the private event so that OnQuickPingStateChanged can
            // raise it from inside this class.
            add { QuickPingStateChangedImpl += value; }
            remove { QuickPingStateChangedImpl -= value; }
        }

        #endregion
        /// <summary>
        /// Defines method allows to set and get the ping parameters and configures the instrument to start the ping process.
        /// </summary>
        /// <param name="IpAddress">Defines the destination ip address to send ping.</param>
        /// <param name="synchronizationForm">Defines the form used to synchronize the response of the ping process.</param>
        public void QuickPingUsingInterface(
            string IpAddress,
            Form synchronizationForm)
        {
            // Kept as the owner form of the wait indicator created below.
            m_synchronizationForm = synchronizationForm;
            try
            {
                // In demo mode only a warning is shown; nothing is requested, so no state has to
                // be undone on return.
                if (m_applicationInfo.IsDemoModeEnabled)
                {
                    string messageContent = m_globalizationServices.GetString(LanguagePing.ID, "Ping.DemoMessage");
                    string messageTitle = m_globalizationServices.GetString(LanguageStream.ID, "Ping.DemoMessageTitle");
                    MessageBox.ShowWithKeypadNavigation(messageContent, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The flags make Request run once per cycle; UpdatePingControls clears them when
                // it releases the models, so the next quick ping requests them again.
                if (!m_pingPageModelRequestedFlag)
                {
                    m_pingPageModel.Request();
                    m_pingPageModelRequestedFlag = true;
                }
                if (!m_portPageModelRequestedFlag)
                {
                    m_portPageModel.Request();
                    m_portPageModelRequestedFlag = true;
                }
                // Both flags are set by this point, so the shared handler is attached to the port
                // model and then to the ping model on every call that gets here.
                if (m_portPageModelRequestedFlag && m_pingPageModelRequestedFlag)
                    m_portPageModel.ModelChanged += new EventHandler(m_pingPageModel_ModelChanged);
                if (m_pingPageModelRequestedFlag)
                    m_pingPageModel.ModelChanged += new EventHandler(m_pingPageModel_ModelChanged);
                // Old records are cleared first so the record count checked in UpdatePingControls
                // only covers attempts of this ping.
                m_pingPageModel.ClearPingRecords();
                // True selects pinging through the interface; the stream variant sets false and
                // supplies a stream index instead.
                m_pingPageModel.UsingInterfaceStatusTyped.Value = true;
                ((IValueModelElement<string>)m_pingPageModel.QuickPingDestIp).Value = IpAddress;
                // An indicator still showing from an earlier call is reused rather than stacked.
                if (m_startWaitMessage == null)
                {
                    m_startWaitMessage = new DefaultUIActivityIndicator();
                    m_startWaitMessage.StartActivityIndicator(m_pingPageModel.StringLoader.QuickPingInProgress, m_synchronizationForm);
                }
                // Set last, after destination, mode and indicator are in place, so model changes
                // raised by turning the quick ping on find everything ready.
                m_pingPageModel.QuickPingStatusTyped.Value = true;
            }
            catch (Exception ex)
            {
                // Index 1 of the port's IP version selection picks the IPv6 destination range for
                // the error report; any other index uses the IPv4 range.
                if (m_portPageModel.IPVersion.SelectedIndex == 1)
                {
                    this.m_exceptionHandlerService.Handle(ex, m_pingPageModel.QuickPingDestIpv6.Min, m_pingPageModel.QuickPingDestIpv6.Max);
                }
                else
                {
                    this.m_exceptionHandlerService.Handle(ex, m_pingPageModel.QuickPingDestIp.Min, m_pingPageModel.QuickPingDestIp.Max);
                }
                // The indicator is closed on failure so the wait message does not stay on screen.
                if (m_startWaitMessage != null)
                {
                    m_startWaitMessage.Dispose();
                    m_startWaitMessage = null;
                }
            }
        }
        /// <summary>
        /// Performs the quick ping using stream interface.
        /// </summary>
        /// <param name="IpAddress">The ip address.</param>
        /// <param name="streamNumber">The stream number.</param>
        /// <param name="synchronizationForm">The synchronization form.</param>
        public void QuickPingUsingStreamInterface(
            string IpAddress,
            ETrafficStreamIdentifier streamNumber,
            Form synchronizationForm)
        {
            // Kept as the owner form of the wait indicator created below.
            m_synchronizationForm = synchronizationForm;
            try
            {
                if (m_applicationInfo.IsDemoModeEnabled)
                {
                    string messageContent = m_globalizationServices.GetString(LanguagePing.ID, "Ping.DemoMessage");
                    string messageTitle = m_globalizationServices.GetString(LanguageStream.ID, "Ping.DemoMessageTitle");
                    MessageBox.ShowWithKeypadNavigation(messageContent, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Same one-time request logic as the interface variant.
                if (!m_pingPageModelRequestedFlag)
                {
                    m_pingPageModel.Request();
                    m_pingPageModelRequestedFlag = true;
                }
                if (!m_portPageModelRequestedFlag)
                {
                    m_portPageModel.Request();
                    m_portPageModelRequestedFlag = true;
                }
                // Both flags are set by this point, so the handler is attached to both models on
                // each call reaching here.
                if (m_portPageModelRequestedFlag && m_pingPageModelRequestedFlag)
                    m_portPageModel.ModelChanged += new EventHandler(m_pingPageModel_ModelChanged);
                if (m_pingPageModelRequestedFlag)
                    m_pingPageModel.ModelChanged += new EventHandler(m_pingPageModel_ModelChanged);
                // Old records are cleared so the result check only sees this ping's attempts.
                m_pingPageModel.ClearPingRecords();
                // False selects pinging through a traffic stream, identified by the index written
                // next.
                m_pingPageModel.UsingInterfaceStatusTyped.Value = false;
                ((IValueModelElement<string>)m_pingPageModel.StreamIndex).Value = ((int)streamNumber).ToString();
                ((IValueModelElement<string>)m_pingPageModel.QuickPingDestIp).Value = IpAddress;
                if (m_startWaitMessage == null)
                {
                    m_startWaitMessage = new DefaultUIActivityIndicator();
                    m_startWaitMessage.StartActivityIndicator(m_pingPageModel.StringLoader.QuickPingInProgress, m_synchronizationForm);
                }
                // Turned on last, once destination, stream and indicator are set.
                m_pingPageModel.QuickPingStatusTyped.Value = true;
            }
            catch (Exception ex)
            {
                // Index 1 of the IP version selection reports against the IPv6 destination range;
                // otherwise the IPv4 range is used.
                if (m_portPageModel.IPVersion.SelectedIndex == 1)
                {
                    this.m_exceptionHandlerService.Handle(ex, m_pingPageModel.QuickPingDestIpv6.Min, m_pingPageModel.QuickPingDestIpv6.Max);
                }
                else
                {
                    this.m_exceptionHandlerService.Handle(ex, m_pingPageModel.QuickPingDestIp.Min, m_pingPageModel.QuickPingDestIp.Max);
                }
                // The indicator is closed on failure so the wait message does not remain.
                if (m_startWaitMessage != null)
                {
                    m_startWaitMessage.Dispose();
                    m_startWaitMessage = null;
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// Model Changed Event Handler
        /// Gets the ping results.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_pingPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Both page models route their changes here, so every change re-evaluates state and
            // results.
            UpdatePingControls();
        }

        /// <summary>
        /// Updates the ping controls.
        /// </summary>
        private void UpdatePingControls()
        {
            // An unapplicable quick ping status means the ping model is no longer running a quick
            // ping; the state drops back to idle and the ping model is released.
            if (((IModelElement)m_pingPageModel.QuickPingStatusTyped).DisplayState == DisplayState.Unapplicable)
            {
                if (m_quickPingState != DisplayState.Unapplicable)
                {
                    m_quickPingState = DisplayState.Unapplicable;
                    OnQuickPingStateChanged();
                    // Removing a newly built delegate works because delegates with the same target
                    // and method compare equal.
                    m_pingPageModel.ModelChanged -= new EventHandler(m_pingPageModel_ModelChanged);
                    // Quick Ping module releases its dependencies.
                    if (m_pingPageModelRequestedFlag)
                    {
                        m_pingPageModel.Release();
                        m_pingPageModelRequestedFlag = false;
                    }
                }
            }
            else
            {
                // Any other status counts as a ping in progress; the event is raised only on the
                // transition into Pending.
                if (m_quickPingState != DisplayState.Pending)
                {
                    m_quickPingState = DisplayState.Pending;
                    OnQuickPingStateChanged();
                }
            }
            // Reached when the ping model has been released, here or by an earlier change; the
            // state is reset and the indicator closed without raising the event again.
            if (!m_pingPageModelRequestedFlag)
            {
                m_quickPingState = DisplayState.Unapplicable;
                if (m_startWaitMessage != null)
                {
                    m_startWaitMessage.Dispose();
                }
                m_startWaitMessage = null;
                return;
            }
            // Each row is one ping attempt; the result is only examined once a record has been
            // received.
            var RecordList = m_pingPageModel.ResultsTable.Rows;
            int count = RecordList.Count;
            if (count > 0 && m_pingPageModel.RecordReceived.Value)
            {
                bool waitForResult = false;
                for (int i = 0; i < count; i++)
                {
                    // States are compared through their localized texts, so a row counts as
                    // finished when its text matches that of Successful or Error.
                    if (m_pingPageModel.StringLoader.GetPingStateItem(RecordList[i].AttemptState.ToString()) == m_pingPageModel.StringLoader.GetPingStateItem(EPingState.PingStateSuccessful.ToString()) ||
                        m_pingPageModel.StringLoader.GetPingStateItem(RecordList[i].AttemptState.ToString()) == m_pingPageModel.StringLoader.GetPingStateItem(EPingState.PingStateError.ToString()))
                    {
                        waitForResult = true;
                        break;
                    }
                }
                if (m_startWaitMessage != null)
                {
                    // Without a successful or failed attempt, waiting continues until three
                    // records exist. Example: two timeout rows return here; a third timeout row
                    // passes on and is reported as failed.
                    if (!waitForResult && count < 3)
                    {
                        return;
                    }
                    m_startWaitMessage.Dispose();
                    m_startWaitMessage = null;
                }
                else
                {
                    // No indicator means no result is being awaited, so nothing is shown twice.
                    return;
                }

                // Both handlers are removed before releasing so that changes caused by the release
                // do not re-enter this method.
                m_pingPageModel.ModelChanged -= new EventHandler(m_pingPageModel_ModelChanged);
                m_portPageModel.ModelChanged -= new EventHandler(m_pingPageModel_ModelChanged);

                if (m_pingPageModelRequestedFlag)
                {
                    m_pingPageModel.Release();
                    m_pingPageModelRequestedFlag = false;
                }
                if (m_portPageModelRequestedFlag)
                {
                    m_portPageModel.Release();
                    m_portPageModelRequestedFlag = false;
                }

                // Only the last record decides the message. Example: a timeout row followed by a
                // successful row yields the successful text, with QuickPingResult as the title.
                MessageBox.ShowWithKeypadNavigation(
                    m_pingPageModel.StringLoader.GetQuickPingResultItem(
                    m_pingPageModel.StringLoader.GetPingStateItem(RecordList[RecordList.Count - 1].AttemptState.ToString()) == m_pingPageModel.StringLoader.GetPingStateItem(EPingState.PingStateSuccessful.ToString())),
                    m_pingPageModel.StringLoader.QuickPingResult,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Back to idle after the result is shown; subscribers are told the quick ping has
                // ended.
                m_quickPingState = DisplayState.Unapplicable;
                OnQuickPingStateChanged();
            }
        }
        /// <summary>
        /// Invokes the QuickPingStateChanged Event.
        /// </summary>
        private void OnQuickPingStateChanged()
        {
            // The event field is null when nobody has subscribed, so it is checked before
            // invoking.
            if (QuickPingStateChangedImpl != null)
            {
                QuickPingStateChangedImpl(this, new EventArgs());
            }
        }
        #endregion
        #region IDisposable Members
        /// <summary>
        /// Releases all the resources.
        /// </summary>
        public void Dispose()
        {
            // Only the wait indicator is closed here; the page models are not released.
            if (m_startWaitMessage != null)
            {
                m_startWaitMessage.Dispose();
                m_startWaitMessage = null;
            }
        }

        #endregion
    }
}
