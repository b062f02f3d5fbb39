/*
 * Builds the presentation model for the remote-connection page: address entry, subnet scanning,
 * remote tables, loop-up and loop-down, and dual test set connect and disconnect. The constructor
 * creates every model element and then optionally applies a configuration loader. OnInitialize
 * pairs each element with a setter that writes to the live interface instances, and with getter
 * callbacks that read from clones. OnConnect registers those interface wrappers, and a callback on
 * the view configuration fills the remote capability list. Each clone getter falls back to the
 * live instance when GetCloneForWrapper returns null, so reads always reach some instance.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;


namespace Ralsanex.Protocol.Rsc.Presentation
{
    /// <summary>
    /// Suppresses the code-analysis rule about types that own disposable fields being disposable
    /// themselves.
    /// </summary>
    [SuppressMessage("Microsoft.Design","CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public class RscPageModel : InstrumentPageModel<IRscStringLoader, IRscInterfaceLoader>
    {
        /// <summary>
        /// Every element field is readonly and assigned once in the constructor; the getters and
        /// setters bound to them are attached later in OnInitialize.
        /// </summary>
        private readonly ValueModelElement<string> m_remoteId;
        /// <summary>
        /// IPv4 target address, kept as a string with minimum and maximum supplied by callbacks.
        /// </summary>
        private readonly RangeValueModelElement<string> m_unicastDestination;
        private readonly BoolModelElement m_scanningStatus;
        private readonly BoolModelElement m_connectionStatus;
        private readonly BoolModelElement m_remoteStatus;
        /// <summary>
        /// Lists every remote reported by the statistic interface, whatever its connectivity.
        /// </summary>
        private readonly TableModelElement m_remotes;
        /// <summary>
        /// Keeps only the remotes whose connectivity is Connected.
        /// </summary>
        private readonly TableModelElement m_connectedRemotes;
        /// <summary>
        /// Lists every remote with its raw connectivity and module status, without localized text.
        /// </summary>
        private readonly TableModelElement m_connectedRemoteStatusFromInstrument;
        private readonly ActionModelElement m_loopUpAddress;
        private readonly ActionModelElement m_loopDown;
        private readonly ActionModelElement m_connectAddress;
        private readonly ActionModelElement m_disconnect;
        private readonly ActionModelElement m_connectSatAddress;
        private readonly ActionModelElement m_disconnectSat;
        private readonly RangeValueModelElement<string> m_unicastDestinationIpv6;
        /// <summary>
        /// Drop-down of remote capabilities, filled from the view configuration once it is
        /// connected.
        /// </summary>
        private readonly ListValueModelElement<ERemoteCapabilityType> m_remoteCapability;
        private readonly BoolModelElement m_dtsStatus;
        private readonly BoolModelElement m_dtsSynchronizationCompleted;

        #region Constructors
        /// <summary>
        /// configurationLoader may be null, in which case only the default elements are built.
        /// </summary>
        public RscPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID,
            IRscStringLoader stringLoader, IConfigurationLoader<RscPageModel, Ralsanex.Protocol.Design.Instrument.ProtocolInstrument> configurationLoader,
            IRscInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Each element gets the base class clone access key, and the same leading true, so
            // that all elements share one access scope.
            m_remoteId = new ValueModelElement<string>(true, m_cloneAccessKey);
            m_unicastDestination = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_scanningStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_connectionStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_remoteStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_loopUpAddress = new ActionModelElement(true, m_cloneAccessKey);
            m_loopDown = new ActionModelElement(true, m_cloneAccessKey);
            m_connectAddress = new ActionModelElement(true, m_cloneAccessKey);
            m_disconnect = new ActionModelElement(true, m_cloneAccessKey);
            m_connectSatAddress = new ActionModelElement(true, m_cloneAccessKey);
            m_disconnectSat = new ActionModelElement(true, m_cloneAccessKey);
            // The remotes table and the connected remotes table use the same three columns, so
            // rows from one can be built against either header set.
            string[] collumnHeaders = { "IpAddress",
                                          "RemoteId",
                                          "Status"
                                      };
            m_remotes = new TableModelElement(m_cloneAccessKey, collumnHeaders);
            string[] connectedCollumnHeaders = { "IpAddress",
                                                   "RemoteId",
                                                   "Status"
                                               };
            m_connectedRemotes = new TableModelElement(m_cloneAccessKey, connectedCollumnHeaders);
            // This table has four columns because it shows connectivity and module status
            // separately.
            string[] connectedStatusHeaders = { "IpAddress",
                                                  "RemoteId",
                                                  "ConnectivityStatus",
                                                  "ModuleStatus"
                                              };
            m_connectedRemoteStatusFromInstrument = new TableModelElement(m_cloneAccessKey, connectedStatusHeaders);
            m_unicastDestinationIpv6 = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_remoteCapability = new ListValueModelElement<ERemoteCapabilityType>(true, m_cloneAccessKey);
            m_dtsStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_dtsSynchronizationCompleted = new BoolModelElement(true, m_cloneAccessKey);
            // LoadConfiguration runs only after every element field is assigned, so the page
            // handed to it has no unset elements.
            if(configurationLoader != null)
                configurationLoader.LoadConfiguration(this);
        }
        #endregion Constructors

        #region Public Properties
        ///<summary>
        /// An <see cref="IListValueModelElement"/> representing remote capabitilies.
        ///</summary>
        public IListValueModelElement RemoteCapability
        {
            // Returns the same element as RemoteCapabilityTyped, seen through the untyped list
            // interface.
            get { return m_remoteCapability; }
        }
        ///<summary>
        /// An <see cref="IListValueModelElementTyped{ERemoteCapabilityType}"/> representing remote capabitilies.
        ///</summary>
        public IListValueModelElementTyped<ERemoteCapabilityType> RemoteCapabilityTyped
        {
            // Returns the same capability element through its typed interface, which lets callers
            // work with ERemoteCapabilityType values directly.
            get { return m_remoteCapability; }
        }
        ///<summary>
        /// An <see cref="IRangeValueModelElement{T}"/> representing the ipv6 target address.
        ///</summary>
        public IRangeValueModelElement<string> UnicastDestinationIPV6
        {
            // Kept separate from the IPv4 destination, with its own display state, value and range
            // callbacks.
            get { return m_unicastDestinationIpv6; }
        }
        ///<summary>
        /// An <see cref="IRangeValueModelElement{T}"/> representing the true target address.
        ///</summary>
        public IRangeValueModelElement<string> UnicastDestination
        {
            get { return m_unicastDestination; }
        }

        ///<summary>
        /// An <see cref="IValueModelElement{T}"/> representing the subnet scanning status.
        ///</summary>
        public IValueModelElement<bool> ScanningStatusTyped
        {
            // The BoolModelElement is exposed through IValueModelElement<bool>, which is why the
            // property names end in Typed.
            get { return m_scanningStatus; }
        }

        ///<summary>
        /// An <see cref="IValueModelElement{T}"/> representing the connection status.
        ///</summary>
        public IValueModelElement<bool> ConnectionStatusTyped
        {
            get { return m_connectionStatus; }
        }

        ///<summary>
        /// An <see cref="IValueModelElement{T}"/> representing the remote status.
        ///</summary>
        public IValueModelElement<bool> RemoteStatusTyped
        {
            get { return m_remoteStatus; }
        }

        ///<summary>
        /// An <see cref="IValueModelElement{T}"/> representing the dual test set status.
        ///</summary>
        public IValueModelElement<bool> DTSStatusTyped
        {
            get { return m_dtsStatus; }
        }

        ///<summary>
        /// An <see cref="IValueModelElement{T}"/> representing whether the dual test set synchronization is completed.
        ///</summary>
        public IValueModelElement<bool> DTSSynchronizationCompleted
        {
            // Unlike the other status flags, this element has a value getter and a setter but no
            // display state callback.
            get { return m_dtsSynchronizationCompleted; }
        }

        ///<summary>
        /// An <see cref="TableModelElement"/> representing search results.        
        ///</summary>
        public ITableModelElement RemotesTable
        {
            // Rows come from GetRemotesResults each time the table asks for them.
            get { return m_remotes; }
        }
        ///<summary>
        /// An <see cref="TableModelElement"/> representing the remote status reported by the instrument.
        ///</summary>
        public ITableModelElement ConnectedRemoteStatusFromInstrument
        {
            get { return m_connectedRemoteStatusFromInstrument; }
        }
        ///<summary>
        /// An <see cref="TableModelElement"/> representing the connected remotes.
        ///</summary>
        public ITableModelElement ConnectedRemotesTable
        {
            // Rows come from GetConnectedRemotesResults, which skips remotes that are not
            // connected.
            get { return m_connectedRemotes; }
        }

        ///<summary>
        /// An <see cref="IValueModelElement{T}"/> representing the search endpoint Id.
        ///</summary>
        public IValueModelElement<string> RemoteId
        {
            get { return m_remoteId; }
        }
        ///<summary>
        /// An <see cref="IActionModelElement"/> representing a command
        ///</summary>
        public IActionModelElement LoopUpAddressAction
        {
            get { return m_loopUpAddress; }
        }
        ///<summary>
        /// An <see cref="IActionModelElement"/> representing a command.
        ///</summary>
        public IActionModelElement LoopDown
        {
            get { return m_loopDown; }
        }
        ///<summary>
        /// An <see cref="IActionModelElement"/> representing a command.
        ///</summary>
        public IActionModelElement ConnectAddressAction
        {
            get { return m_connectAddress; }
        }
        ///<summary>
        /// An <see cref="IActionModelElement"/> representing a command.
        ///</summary>
        public IActionModelElement DisconnectAction
        {
            get { return m_disconnect; }
        }
        ///<summary>
        /// An <see cref="IActionModelElement"/> representing a command
        ///</summary>
        public IActionModelElement ConnectSatAddressAction
        {
            get { return m_connectSatAddress; }
        }
        ///<summary>
        /// An <see cref="IActionModelElement"/> representing a command.
        ///</summary>
        public IActionModelElement DisconnectSat
        {
            get { return m_disconnectSat; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Load strings needed for the page model.
        /// </summary>
        protected override void LoadStrings()
        {
            // The base strings load first; the calls below then label only the elements that show
            // text on this page.
            base.LoadStrings();
            m_unicastDestination.SetLabel(StringLoader.TargetIpAddress);
            // Both the IPv4 and IPv6 destination elements use the same target address label.
            m_unicastDestinationIpv6.SetLabel(StringLoader.TargetIpAddress);
            m_scanningStatus.SetLabel(StringLoader.ScanSubnet);
            m_loopUpAddress.SetLabel(StringLoader.LoopUp);
            m_loopDown.SetLabel(StringLoader.LoopDown);
            m_remoteId.SetLabel(StringLoader.RemoteId);
            m_remoteCapability.SetLabel(StringLoader.RemoteCapability);
        }
        
        #endregion Public Methods

        #region Private Methods
        private void LoadRscViewConfiguration()
        {
            // Reads the available capabilities from the clone, or from the live instance when
            // there is no clone, and fills the list with a display string for each item.
            IRscViewConfiguration rscViewInstance = GetRscViewConfigurationClone();
            m_remoteCapability.FillFromList(rscViewInstance.GetAvailableRemoteCapability(),
                StringLoader.GetRemoteCapabilityItem);
        }
        
        private IRemoteLoopbackConfig GetRemoteLoopbackConfigurationClone()
        {
            // Each Get...Clone method follows the same pattern: it prefers the clone for the
            // wrapper and returns the live instance only when GetCloneForWrapper yields null.
            IRemoteLoopbackConfig remoteLoopbackConfigClone = GetCloneForWrapper(InterfaceLoader.RemoteLoopbackConfigurationInstance);

            if (remoteLoopbackConfigClone != null) 
                return remoteLoopbackConfigClone;

            return InterfaceLoader.RemoteLoopbackConfigurationInstance;
        }
        
        private IRFC2544DTSConfig GetRFC2544DTSConfigurationClone()
        {
            IRFC2544DTSConfig rfc2544DTSConfigClone = GetCloneForWrapper(InterfaceLoader.RFC2544DTSConfigurationInstance);

            if (rfc2544DTSConfigClone != null) 
                return rfc2544DTSConfigClone;

            return InterfaceLoader.RFC2544DTSConfigurationInstance;
        }
        
        private ISatDTSConfig GetSatDTSConfigurationClone()
        {
            ISatDTSConfig satDtsConfigClone = GetCloneForWrapper(InterfaceLoader.SatDTSConfigurationInstance);

            if (satDtsConfigClone != null) 
                return satDtsConfigClone;

            return InterfaceLoader.SatDTSConfigurationInstance;
        }
        

        private IRscViewConfiguration GetRscViewConfigurationClone()
        {
            // Every display state and value getter for configuration elements goes through this
            // method, so those reads use the clone whenever one exists.
            IRscViewConfiguration rscViewConfigurationClone = GetCloneForWrapper(InterfaceLoader.RscViewConfigurationInstance);

            if (rscViewConfigurationClone != null) 
                return rscViewConfigurationClone;

            return InterfaceLoader.RscViewConfigurationInstance;
        }

        private IRscViewStatistic GetRscViewStatisticClone()
        {
            // The tables, the connection status and the loop-down and disconnect display states
            // all read through this statistic clone.
            IRscViewStatistic rscViewStatisticClone = GetCloneForWrapper(InterfaceLoader.RscViewStatisticInstance);

            if (rscViewStatisticClone != null) 
                return rscViewStatisticClone;

            return InterfaceLoader.RscViewStatisticInstance;
        }

        /// <summary>
        /// Initialize the page model.
        /// </summary>
        protected override void OnInitialize()
        {
            // The base initialization runs before any element is registered or given callbacks.
            base.OnInitialize();
            // RegisterModelElement binds each element to the method that applies a value written
            // to it; the action elements are bound to the Send methods.
            RegisterModelElement(m_unicastDestination, SetSingleUnicastIpAddress);
            RegisterModelElement(m_scanningStatus, SetScanningStatus);
            RegisterModelElement(m_remoteStatus, SetRemoteStatus);
            RegisterModelElement(m_remoteId,SetRemoteId);
            RegisterModelElement(m_loopUpAddress, SendLoopUpAddress);
            RegisterModelElement(m_loopDown, SendLoopDown);
            RegisterModelElement(m_connectAddress, SendConnectAddress);
            RegisterModelElement(m_disconnect, SendDisconnect);
            RegisterModelElement(m_connectSatAddress, SendSatConnectAddress);
            RegisterModelElement(m_disconnectSat, SendSatDisconnect);
            // The IPv6 element uses the same setter as the IPv4 element, so writing either one
            // replaces the single stored destination.
            RegisterModelElement(m_unicastDestinationIpv6, SetSingleUnicastIpAddress);
            RegisterModelElement(m_remoteCapability, SetSelectedRemoteCapability);
            RegisterModelElement(m_dtsStatus, SetDTSStatus);
            RegisterModelElement(m_dtsSynchronizationCompleted, SetDTSSynchronizationCompleted);

            //Local GetsSets
            m_loopDown.DisplayStateCallback = GetLoopDownDisplayState;
            // Loop down and disconnect are only editable while the statistic reports a connection;
            // otherwise they are shown as unapplicable.
            m_disconnect.DisplayStateCallback = GetDisconnectDisplayState;
            m_unicastDestination.DisplayStateCallback = GetUnicastDestinationDisplayState;
            // The unicast value, minimum and maximum are all read back from the configuration
            // member named UnicastDestinations.
            m_unicastDestination.ValueGetterCallback = GetUnicastDestination;
            m_unicastDestination.MinGetterCallback = GetMinUnicastDestination;
            m_unicastDestination.MaxGetterCallback = GetMaxUnicastDestination;
            m_scanningStatus.DisplayStateCallback = GetScanningStatusDisplayState;
            m_scanningStatus.ValueGetterCallback = GetScanningStatus;
            m_remoteId.DisplayStateCallback = GetRemoteIdDisplayState;
            m_remoteId.ValueGetterCallback = GetRemoteId;
            m_remotes.DisplayStateCallback = GetRemotesDisplayState;
            m_remotes.RowsCallback = GetRemotesResults;
            // The connected remotes table gets rows but no display state callback, unlike the
            // remotes table.
            m_connectedRemotes.RowsCallback = GetConnectedRemotesResults;
            m_connectedRemoteStatusFromInstrument.RowsCallback = GetconnectedRemoteStatusFromInstrument;
            m_connectionStatus.ValueGetterCallback = GetConnectionStatus;
            m_connectionStatus.DisplayStateCallback = GetConnectionStatusDisplayState;
            m_remoteStatus.ValueGetterCallback = GetRemoteStatus;
            m_remoteStatus.DisplayStateCallback = GetRemoteStatusDisplayState;
            m_dtsStatus.ValueGetterCallback = GetDTSStatus;
            m_dtsStatus.DisplayStateCallback = GetDTSStatusDisplayState;
            m_dtsSynchronizationCompleted.ValueGetterCallback = GetDTSSynchronizationStatus;
            m_unicastDestinationIpv6.DisplayStateCallback = GetUnicastDestinationIpv6DisplayState;
            m_unicastDestinationIpv6.ValueGetterCallback = GetUnicastDestinationIpv6;
            m_unicastDestinationIpv6.MinGetterCallback = GetMinUnicastDestinationIpv6;
            m_unicastDestinationIpv6.MaxGetterCallback = GetMaxUnicastDestinationIpv6;
            m_remoteCapability.DisplayStateCallback = GetRemoteCapabilityDisplayState;
            // The capability list reports its selection through SelectedValueGetterCallback rather
            // than a plain value getter.
            m_remoteCapability.SelectedValueGetterCallback = GetRemoteCapabilitySelectedValue;
        }

        protected override void OnConnect()
        {
            // The base connect runs first; then each interface instance is registered as a
            // wrapper, which the clone getters depend on.
            base.OnConnect();
            // Only the view configuration registration gets a callback; LoadRscViewConfiguration
            // fills the capability list from that wrapper.
            RegisterWrapperInstance(InterfaceLoader.RscViewConfigurationInstance,
                LoadRscViewConfiguration);
            RegisterWrapperInstance(InterfaceLoader.RscViewStatisticInstance);
            RegisterWrapperInstance(InterfaceLoader.RFC2544DTSConfigurationInstance);
            RegisterWrapperInstance(InterfaceLoader.SatDTSConfigurationInstance);
            RegisterWrapperInstance(InterfaceLoader.RemoteLoopbackConfigurationInstance);
        }
        
        private ReadOnlyCollection<TableRowModelelement> GetConnectedRemotesResults()
        {
            // Builds a new list on every call; an empty remote list yields an empty read-only
            // collection.
            List<TableRowModelelement> result = new List<TableRowModelelement>();

            //Populate list
            IRscRemoteDescriptorList remotes = GetRscViewStatisticClone().Remotes;
            for (int i = 0; i < remotes.Count; i++)
            {
                // Elements of the descriptor list are cast to IRscRemoteDescriptor one by one, by
                // index.
                IRscRemoteDescriptor remote = (IRscRemoteDescriptor) remotes[i];

                //get only the active instrument to maintain lpbk in igmp
                if (remote.ConnectivityStatus == EConnectivityStatus.EConnectivityStatusConnected)
                {
                    // Row order must match the IpAddress, RemoteId and Status headers.
                    List<string> rowData = new List<string>();
                    rowData.Add(remote.IpAddress);
                    rowData.Add(remote.Identifier);
                    rowData.Add(StringLoader.GetRemoteStatusItem(remote.ModuleStatus));
                    // The row is built against the remotes table headers, whose three names are
                    // the same as this table's.
                    result.Add(new TableRowModelelement(m_remotes.ColumnHeaders, rowData));
                }
            }

            return new ReadOnlyCollection<TableRowModelelement>(result);
        }

        /// <summary>
        /// Every remote gets a row, in list order; for example, two remotes where one is not
        /// connected give two rows, and the first shows NotResponding in the Status column.
        /// </summary>
        private ReadOnlyCollection<TableRowModelelement> GetRemotesResults()
        {
            List<TableRowModelelement> result = new List<TableRowModelelement>();

            //Populate list
            IRscRemoteDescriptorList remotes = GetRscViewStatisticClone().Remotes;
            for (int i = 0; i < remotes.Count; i++)
            {
                IRscRemoteDescriptor remote = (IRscRemoteDescriptor)remotes[i];
                List<string> rowData = new List<string>();
                rowData.Add(remote.IpAddress);
                rowData.Add(remote.Identifier);
                // A not-connected remote has no useful module status, so a fixed not-responding
                // text replaces it.
                if (remote.ConnectivityStatus == EConnectivityStatus.EConnectivityStatusNotConnected)
                {
                    rowData.Add(StringLoader.NotResponding);
                }
                else
                {
                    // For any other connectivity value, the module status is turned into display
                    // text by the string loader.
                    rowData.Add(StringLoader.GetRemoteStatusItem(remote.ModuleStatus));
                }
                result.Add(new TableRowModelelement(m_remotes.ColumnHeaders, rowData));
            }

            return new ReadOnlyCollection<TableRowModelelement>(result);
        }

        /// <summary>
        /// Unlike the other two tables, this one passes the connectivity enum name and the module
        /// status string through unchanged.
        /// </summary>
        private ReadOnlyCollection<TableRowModelelement> GetconnectedRemoteStatusFromInstrument()
        {
            List<TableRowModelelement> result = new List<TableRowModelelement>();

            //Populate list
            IRscRemoteDescriptorList remotes = GetRscViewStatisticClone().Remotes;
            for (int i = 0; i < remotes.Count; i++)
            {
                IRscRemoteDescriptor remote = (IRscRemoteDescriptor)remotes[i];
                // The values follow the four headers in order: address, identifier, connectivity,
                // module status.
                List<string> rowData = new List<string>()
                                           {
                                               remote.IpAddress,
                                               remote.Identifier,
                                               remote.ConnectivityStatus.ToString(),
                                               remote.ModuleStatus
                                           };

                result.Add(new TableRowModelelement(m_connectedRemoteStatusFromInstrument.ColumnHeaders, rowData));
            }

            return new ReadOnlyCollection<TableRowModelelement>(result);
        }

        private DisplayState GetLoopDownDisplayState()
        {
            // The statistic clone's connection flag alone decides this display state.
            return GetRscViewStatisticClone().ConnectionStatus ? DisplayState.Editable : DisplayState.Unapplicable;
        }

        private DisplayState GetDisconnectDisplayState()
        {
            return GetRscViewStatisticClone().ConnectionStatus ? DisplayState.Editable : DisplayState.Unapplicable;
        }

        private DisplayState GetScanningStatusDisplayState()
        {
            // The member state value is cast straight to DisplayState, so the two enums must use
            // the same numeric values.
            return (DisplayState)(GetRscViewConfigurationClone().GetMemberState("ScanningStatus"));
        }

        private bool GetScanningStatus()
        {
            return GetRscViewConfigurationClone().ScanningStatus;
        }

        private DisplayState GetRemoteIdDisplayState()
        {
            return (DisplayState)(GetRscViewConfigurationClone().GetMemberState("NetworkIdentifier"));
        }

        private string GetRemoteId()
        {
            // Reads the network identifier from the configuration, which SetRemoteId also writes
            // to.
            return GetRscViewConfigurationClone().NetworkIdentifier;
        }

        private DisplayState GetUnicastDestinationDisplayState()
        {
            return (DisplayState)(GetRscViewConfigurationClone().GetMemberState("UnicastDestinations"));
        }

        /// <summary>
        /// Shows only the first configured destination; for example, if the list holds two
        /// addresses, the value is the first one's IpAddress.
        /// </summary>
        private string GetUnicastDestination()
        {
            IIpv4AddressList unicastDestinations = GetRscViewConfigurationClone().GetUnicastDestinations();

            if (unicastDestinations.Count > 0)
            {
                IIpv4Address uniDest = (IIpv4Address)unicastDestinations[0];
                return uniDest.IpAddress;
            }

            return "0.0.0.0";
        }

        private string GetMaxUnicastDestination()
        {
            // The configuration returns the limit as an object; it is cast to string to match the
            // element's string type.
            return (string) GetRscViewConfigurationClone().GetMemberMaxValue("UnicastDestinations");
        }

        private string GetMinUnicastDestination()
        {
            return (string)GetRscViewConfigurationClone().GetMemberMinValue("UnicastDestinations");
        }

        private DisplayState GetUnicastDestinationIpv6DisplayState()
        {
            return (DisplayState)(GetRscViewConfigurationClone().GetMemberState("UnicastDestinationsIpv6"));
        }

        /// <summary>
        /// Follows the same first-entry rule as the IPv4 getter, but reads the separate IPv6
        /// destination list.
        /// </summary>
        private string GetUnicastDestinationIpv6()
        {
            IIpv6AddressList unicastDestinations = GetRscViewConfigurationClone().GetUnicastDestinationsIpv6();

            if (unicastDestinations.Count > 0)
            {
                IIpv6Address uniDest = (IIpv6Address)unicastDestinations[0];
                return uniDest.IpAddress;
            }

            // The IPv6 element shows this fixed address whenever no IPv6 destination is
            // configured.
            return "2001:0000:0000:0000:0000:0000:0000:0000";
        }

        private string GetMaxUnicastDestinationIpv6()
        {
            return (string)GetRscViewConfigurationClone().GetMemberMaxValue("UnicastDestinationsIpv6");
        }

        private string GetMinUnicastDestinationIpv6()
        {
            return (string)GetRscViewConfigurationClone().GetMemberMinValue("UnicastDestinationsIpv6");
        }

        private DisplayState GetRemotesDisplayState()
        {
            // The remotes table display state comes from the statistic instance, not from the
            // configuration.
            return (DisplayState)(GetRscViewStatisticClone().GetMemberState("Remotes"));
        }

        private bool GetConnectionStatus()
        {
            return GetRscViewStatisticClone().ConnectionStatus;
        }

        private DisplayState GetConnectionStatusDisplayState()
        {
            return (DisplayState)(GetRscViewStatisticClone().GetMemberState("ConnectionStatus"));
        }

        private DisplayState GetRemoteCapabilityDisplayState()
        {
            // The configuration member name RscRemoteCapability differs from the RemoteCapability
            // property read for the selected value.
            return (DisplayState)(GetRscViewConfigurationClone().GetMemberState("RscRemoteCapability"));
        }

        private ERemoteCapabilityType GetRemoteCapabilitySelectedValue()
        {
            return GetRscViewConfigurationClone().RemoteCapability;
        }

        private bool GetRemoteStatus()
        {
            return GetRscViewConfigurationClone().RemoteStatus;
        }

        private bool GetDTSStatus()
        {
            return GetRscViewConfigurationClone().DTSStatus;
        }
        private bool GetDTSSynchronizationStatus()
        {
            return GetRscViewConfigurationClone().DTSSynchronizationCompleted;
        }

        private DisplayState GetRemoteStatusDisplayState()
        {
            return (DisplayState)(GetRscViewConfigurationClone().GetMemberState("RemoteStatus"));
        }

        private DisplayState GetDTSStatusDisplayState()
        {
            // The dual test set status takes its display state from the member named
            // RscDualTestSet.
            return (DisplayState)(GetRscViewConfigurationClone().GetMemberState("RscDualTestSet"));
        }

        /// <summary>
        /// Every setter casts the incoming args to the typed SetterArgs the element was built with
        /// and writes to the live instance, not to a clone.
        /// </summary>
        private void SetSelectedRemoteCapability(ISetterArgs setterArgs)
        {
            SetterArgs<ERemoteCapabilityType> setter = (SetterArgs<ERemoteCapabilityType>)setterArgs;
            InterfaceLoader.RscViewConfigurationInstance.RemoteCapability = setter.Value;
        }

        private void SetSingleUnicastIpAddress(ISetterArgs setterArgs)
        {
            SetterArgs<string> setter = (SetterArgs<string>)setterArgs;
            InterfaceLoader.RscViewConfigurationInstance.ClearUnicastDestinations();
            InterfaceLoader.RscViewConfigurationInstance.AddToUnicastDestinations(setter.Value);
        }

        private void SetScanningStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setter = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.RscViewConfigurationInstance.ScanningStatus = setter.Value;
        }

        private void SetRemoteStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setter = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.RscViewConfigurationInstance.RemoteStatus = setter.Value;
        }
        private void SetDTSStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setter = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.RscViewConfigurationInstance.DTSStatus = setter.Value;
        }
        private void SetDTSSynchronizationCompleted(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setter = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.RscViewConfigurationInstance.DTSSynchronizationCompleted = setter.Value;
        }

        private void SetRemoteId(ISetterArgs setterArgs)
        {
            SetterArgs<string> setter = (SetterArgs<string>)setterArgs;
            InterfaceLoader.RscViewConfigurationInstance.NetworkIdentifier = setter.Value;
        }

        /// <summary>
        /// The action's string argument is used as the address sent to loop up.
        /// </summary>
        private void SendLoopUpAddress(ISetterArgs setterArgs)
        {
            SetterArgs<string> setter = (SetterArgs<string>)setterArgs;
            InterfaceLoader.RemoteLoopbackConfigurationInstance.LoopUp(setter.Value);
        }

        /// <summary>
        /// The setter args are ignored; loop down is sent to each remote that is currently
        /// connected, and nothing is sent if none are.
        /// </summary>
        private void SendLoopDown(ISetterArgs setterArgs)
        {
            //Populate list
            IRscRemoteDescriptorList remotes = InterfaceLoader.RscViewStatisticInstance.Remotes;
            for (int i = 0; i < remotes.Count; i++)
            {
                IRscRemoteDescriptor remote = (IRscRemoteDescriptor)remotes[i];

                //get only the active instrument to maintain lpbk in igmp
                if (remote.ConnectivityStatus == EConnectivityStatus.EConnectivityStatusConnected)
                    InterfaceLoader.RemoteLoopbackConfigurationInstance.LoopDown(remote.IpAddress);
            }
        }

        /// <summary>
        /// The address comes from the action argument and is passed to the RFC 2544 dual test set
        /// connect call.
        /// </summary>
        private void SendConnectAddress(ISetterArgs setterArgs)
        {
            SetterArgs<string> setter = (SetterArgs<string>)setterArgs;
            InterfaceLoader.RFC2544DTSConfigurationInstance.Connect(setter.Value);
        }

        /// <summary>
        /// Like SendLoopDown, this ignores its argument and disconnects the RFC 2544 dual test set
        /// from every connected remote, one call per address.
        /// </summary>
        private void SendDisconnect(ISetterArgs setterArgs)
        {
            //Populate list
            IRscRemoteDescriptorList remotes = InterfaceLoader.RscViewStatisticInstance.Remotes;
            for (int i = 0; i < remotes.Count; i++)
            {
                IRscRemoteDescriptor remote = (IRscRemoteDescriptor)remotes[i];

                //get only the active instrument
                if (remote.ConnectivityStatus == EConnectivityStatus.EConnectivityStatusConnected)
                    InterfaceLoader.RFC2544DTSConfigurationInstance.Disconnect(remote.IpAddress);
            }
        }

        /// <summary>
        /// Same as SendConnectAddress, but through the SAT dual test set interface.
        /// </summary>
        private void SendSatConnectAddress(ISetterArgs setterArgs)
        {
            SetterArgs<string> setter = (SetterArgs<string>)setterArgs;
            InterfaceLoader.SatDTSConfigurationInstance.Connect(setter.Value);
        }

        /// <summary>
        /// Disconnects the SAT dual test set from each connected remote in the live statistic list;
        /// remotes that are not connected are skipped.
        /// </summary>
        private void SendSatDisconnect(ISetterArgs setterArgs)
        {
            //Populate list
            IRscRemoteDescriptorList remotes = InterfaceLoader.RscViewStatisticInstance.Remotes;
            for (int i = 0; i < remotes.Count; i++)
            {
                IRscRemoteDescriptor remote = (IRscRemoteDescriptor)remotes[i];

                //get only the active instrument
                if (remote.ConnectivityStatus == EConnectivityStatus.EConnectivityStatusConnected)
                    InterfaceLoader.SatDTSConfigurationInstance.Disconnect(remote.IpAddress);
            }
        }
        #endregion Private Methods
    }
}
