/*
 * Holds the rate unit choices, current speed and interface type that scenario UI elements display.
 * Connecting models reads port 1's interface type from the simplified test configuration and the
 * effective speed from the Ethernet port configuration, then subscribes to both. Each change
 * recomputes which rate units are offered (Percent and Mbps always, Gbps only for some interfaces
 * and speeds), picks a unit and raises events. The chosen unit is persisted in two named settings,
 * an int unit and a changed flag. ConnectModels and DisconnectModels must alternate, and
 * subclasses extend them through the virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.InterfaceSetup.Instrument;
using EthernetPortConfiguration = Ralsanex.Protocol.InterfaceSetup.Instrument.EthernetPortConfiguration;
using IEthernetPortConfiguration = Ralsanex.Protocol.Instrument.Interop.IEthernetPortConfiguration;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public class ScenarioUIElementsProvider : IScenarioUIElementsProvider
    {
        #region Constructors

        /// <summary>
        /// Both setting names must resolve to settings of the matching generic type: the cast
        /// throws on another type, and a missing setting throws through the guard. Speed and
        /// interface type start at Speed1Gbps and electrical until models are connected.
        /// </summary>
        public ScenarioUIElementsProvider(string rateUnitSuiSettingName, string rateUnitChangedSuiSettingName, ICommonServicesProvider servicesProvider)
        {
            Guard.ThrowIfParamNull(rateUnitSuiSettingName, "rateUnitSuiSettingName");
            Guard.ThrowIfParamNull(rateUnitChangedSuiSettingName, "rateUnitChangedSuiSettingName");
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");

            m_rateUnitSuiSettingName = rateUnitSuiSettingName;
            m_rateUnitChangedSuiSettingName = rateUnitChangedSuiSettingName;

            Services = servicesProvider; 
            // Entries are localized strings and list order defines RateUnitIndex: Percent is 0,
            // Mbps is 1, and Gbps, when added later, is appended as 2.
            m_rateUnitList = new List<string>
                                    {
                                        GetBandwidthUnitItem(BandwidthRateUnit.Percent), 
                                        GetBandwidthUnitItem(BandwidthRateUnit.Mbps)
                                    };

            CurrentSpeed = ESpeed.Speed1Gbps;
            CurrentInterfaceType = EInterfaceType.TestInterfaceTypeElectrical;

            IsConnected = false;

            m_rateUnitSuiSetting = (SuiSetting<int>)Services.SettingManager.GetSuiSetting(m_rateUnitSuiSettingName);
            Guard.ThrowIfParamNull(m_rateUnitSuiSetting, "m_rateUnitSuiSetting");

            m_rateUnitChanged = (SuiSetting<bool>)Services.SettingManager.GetSuiSetting(m_rateUnitChangedSuiSettingName);
            Guard.ThrowIfParamNull(m_rateUnitChanged, "m_rateUnitChanged");

            // The last persisted unit is in effect even before any models are connected.
            m_currentRateUnit = (BandwidthRateUnit)m_rateUnitSuiSetting.Value;
        }

        #endregion Constructors

        #region IScenarioUIElementsProvider Members
        
        /// <summary>
        /// Passes in the model providers that the provider will use to seek out relevant models.
        /// </summary>
        /// <param name="pageModelProvider">the model provider for the application</param>
        public void ConnectModels(IProtocolModelProviderProvider pageModelProvider)
        {
            Guard.ThrowIfParamNull(pageModelProvider, "pageModelProvider");

            // A second connect without a disconnect throws, so the handlers are never subscribed
            // twice.
            Guard.ThrowIfTrue(IsConnected, new ApplicationException("Models should not be already connected !!!"));

            OnConnectModels(pageModelProvider); 
            // Set only after the connect work, so instrument notifications arriving during
            // OnConnectModels are dropped by the change handlers, which check IsConnected.
            IsConnected = true;
        }

        /// <summary>
        /// Disconnects from models once they are no longer required
        /// </summary>
        public void DisconnectModels()
        {
            // Disconnecting twice, or before any connect, throws.
            Guard.ThrowIfFalse(IsConnected, new ApplicationException("Models should be connected !!!"));
            
            OnDisconnectModels();
            IsConnected = false;
        }

        #endregion IScenarioUIElementsProvider Members

        #region Properties

         /// <summary>
         /// Indicates if the models have been connected
         /// </summary>
         public bool IsConnected { get; private set; }
        
        /// <summary>
        /// Reference to common services
        /// </summary>
        protected ICommonServicesProvider Services { get; private set; }
        #endregion Properties

        ///<summary>
        /// A list with the available rate units for the current settings
        /// </summary>
        public ReadOnlyCollection<string> GetAvailableRateUnit()
        {
            lock (m_lock)
            {
                // Returns a copy taken under the lock, so callers do not see later Gbps additions
                // or removals.
                return new ReadOnlyCollection<string>(new List<string>(m_rateUnitList));
            }
        }

        /// <summary>
        /// Restores the default settings
        /// </summary>
        public void RestoreDefaults()
        {
            var isGbpsDefaultNeeded = false;
            lock (m_lock)
            {
                // Optical 10G LAN and WAN default to Gbps; electrical and every other interface
                // type, including 1G and 100M optical, default to Mbps.
                switch (CurrentInterfaceType)
                {
                    case EInterfaceType.TestInterfaceTypeElectrical:
                        // Nothing
                        break;
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                        isGbpsDefaultNeeded = true;
                        break;
                }
            }

            // Set after the lock is released: the setter raises element-changed through a
            // synchronous Invoke, and a UI-thread handler reading RateUnitIndex takes the same lock.
            CurrentRateUnit = isGbpsDefaultNeeded ? BandwidthRateUnit.Gbps : BandwidthRateUnit.Mbps;

            // Raised even if the setter above already raised it, so subscribers are notified twice
            // when the unit changed and once when it was already the default.
            RaiseRateUnitElementChanged();

            // Subclass defaults are restored after the rate unit has been reset.
            OnRestoreDefaults();
        }

        public BandwidthRateUnit CurrentRateUnit
        {
            get
            {
                return m_currentRateUnit;
            }
            set
            {                
                // Assigning the current unit does nothing; a change writes the int setting, sets
                // the changed flag to true and raises RateUnitElementChanged. The field is not
                // guarded by the lock here.
                if (m_currentRateUnit != value)
                {
                    m_currentRateUnit = value;
                    m_rateUnitSuiSetting.Value = (int)m_currentRateUnit;
                    m_rateUnitChanged.Value = true;
                    RaiseRateUnitElementChanged();
                }
            }
        }

        public int RateUnitIndex
        {
            set
            {
                lock (m_lock)
                {
                    // Out-of-range indexes are ignored; with only Percent and Mbps listed, index 2
                    // is rejected, so Gbps can be chosen by index only while it is offered.
                    if (value < 0 || value >= m_rateUnitList.Count)
                    {
                        return;
                    }

                    switch (value)
                    {
                        case 0: CurrentRateUnit = BandwidthRateUnit.Percent;
                            break;
                        case 1: CurrentRateUnit = BandwidthRateUnit.Mbps;
                            break;
                        case 2: CurrentRateUnit = BandwidthRateUnit.Gbps;
                            break;
                    }
                }
            }
            get
            {
                lock (m_lock)
                {
                    // Maps the current unit back to its list position, or -1 when its text is not
                    // listed. Example: list Percent, Mbps, Gbps with Gbps selected gives 2.
                    return m_rateUnitList.IndexOf(GetBandwidthUnitItem(CurrentRateUnit));
                }
            }
        }

        public ESpeed CurrentSpeed { get; private set; }
        public EInterfaceType CurrentInterfaceType { get; private set; }

        #region Events
        /// <summary>
        /// Like the two events below, each new subscriber is called once immediately on the
        /// subscribing thread, so it reads the current state before any later change is raised.
        /// </summary>
        public event EventHandler SpeedElementChanged
        {
            add
            {
                // Fire event with actual on add...
                value(this, EventArgs.Empty);
                m_speedElementChanged += value;
            }
            remove
            {
                m_speedElementChanged -= value;
            }
        }

        public event EventHandler RateUnitElementChanged
        {
            add ///Fire event with actual on add...
            {                
                value(this, EventArgs.Empty);
                m_rateUnitElementChanged += value;
            }
            remove
            {
                m_rateUnitElementChanged -= value;
            }
        }


        public event EventHandler RateUnitElementCollectionChanged
        {
            add // Fire event with actual on add...
            {               
                value(this, EventArgs.Empty);
                m_rateUnitElementCollectionChanged += value;
            }
            remove
            {
                m_rateUnitElementCollectionChanged -= value;
            }
        }

        #endregion Events

        #region Fields
        /// <summary>
        /// Guards the rate unit list, the CurrentSpeed and CurrentInterfaceType writes, and the
        /// interface switch in updateRateUnit.
        /// </summary>
        private readonly object m_lock = new object();
        private readonly string m_rateUnitSuiSettingName;
        private readonly List<string> m_rateUnitList;
        private BandwidthRateUnit m_currentRateUnit;
        private readonly SuiSetting<int> m_rateUnitSuiSetting;
        
        /// <summary>
        /// m_isGbpsNeeded, m_isGbpsDefaultNeeded and m_isMbpsDefaultNeeded are recomputed by
        /// updateRateUnit and read by UpdateRateUnitList right after it.
        /// </summary>
        private bool m_isGbpsNeeded;
        private bool m_isGbpsDefaultNeeded;

        private readonly string m_rateUnitChangedSuiSettingName;
        /// <summary>
        /// Set to true by the first instrument change notification received while connected, and
        /// nothing in this class clears it; from then on UpdateRateUnitList stops restoring the
        /// persisted unit and applies the interface defaults.
        /// </summary>
        private bool m_instrumentNotificationRaisedForSettingChanges;
        /// <summary>
        /// Persisted flag that the CurrentRateUnit setter sets to true whenever the unit changes;
        /// it is never set to false in this class.
        /// </summary>
        private readonly SuiSetting<bool> m_rateUnitChanged;
        private bool m_isMbpsDefaultNeeded;

        // Events
        private event EventHandler m_speedElementChanged;
        private event EventHandler m_rateUnitElementChanged;
        private event EventHandler m_rateUnitElementCollectionChanged;
        #endregion Fields

        #region Virtual methods

        /// <summary>
        /// Gets the instrument reference objects and attaches event handlers.
        /// In order to extend the functionality you should override the OnScenarioUIConnectModels
        /// </summary>
        /// <param name="pageModelProvider">the model provider for the application</param>
        private void OnConnectModels(IProtocolModelProviderProvider pageModelProvider)
        {
            // Get simplifiedTestConfiguration instrument reference object to update interface type
            SimplifiedTestConfigInstance = pageModelProvider.GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>().SimplifiedTestConfigurationModel;
            ((BaseObject)SimplifiedTestConfigInstance).BaseObjectChanged += SimplifiedTestConfigObjectChanged;
            // Called directly because the change handlers ignore notifications until IsConnected
            // is set; interface type is applied before speed, and each may rebuild the list and
            // choose a unit.
            UpdateInterfaceType(SimplifiedTestConfigInstance);

            // Get ethernetPortConfiguration instrument reference object to update speed
            EthernetPortConfigInstance = pageModelProvider.GetModelProvider<IDatacomPortSettingsModelProvider>().EthernetPortConfigurationModel;
            ((BaseObject)EthernetPortConfigInstance).BaseObjectChanged += EthernetPortConfigObjectChanged;
            UpdateSpeed(EthernetPortConfigInstance);

            // Re-read after the updates above: because the CurrentRateUnit setter writes this
            // setting, it agrees with any unit they chose. It also picks up setting changes made
            // while disconnected, when the SettingChanged handler is detached.
            m_currentRateUnit = (BandwidthRateUnit)m_rateUnitSuiSetting.Value;
            if (m_rateUnitSuiSetting != null)
            {
                m_rateUnitSuiSetting.SettingChanged += rateUnitSuiSetting_SettingChanged;
            }

            // The subclass hook runs last, after the base subscriptions and initial updates.
            OnScenarioUIConnectModels(pageModelProvider);            
        }

        
        /// <summary>
        /// Removes event association and reference objects.
        /// In order to extend the functionality you should override the OnScenarioUIDisconnectModels.
        /// </summary>
        private void OnDisconnectModels()
        {
            // Every subscription made on connect is removed and the model references cleared
            // before the subclass hook runs.
            if (SimplifiedTestConfigInstance != null)
            {
                ((BaseObject)SimplifiedTestConfigInstance).BaseObjectChanged -= SimplifiedTestConfigObjectChanged;
                SimplifiedTestConfigInstance = null;
            }

            if (EthernetPortConfigInstance != null)
            {
                ((BaseObject)EthernetPortConfigInstance).BaseObjectChanged -= EthernetPortConfigObjectChanged;
                EthernetPortConfigInstance = null;
            }

            if (m_rateUnitSuiSetting != null)
            {
                m_rateUnitSuiSetting.SettingChanged -= rateUnitSuiSetting_SettingChanged;
            }

            OnScenarioUIDisconnectModels();
        }

        /// <summary>
        /// Called when models are being connected
        /// </summary>
        protected virtual void OnScenarioUIConnectModels(IProtocolModelProviderProvider pageModelProvider)
        {           
        }

        /// <summary>
        /// Called when models are being disconnected
        /// </summary>
        protected virtual void OnScenarioUIDisconnectModels()
        {   
        }

        protected virtual void OnUpdateRateUnit()
        {
        }

        protected virtual void OnRestoreDefaults()
        {
        }

        #endregion Virtual methods

        #region Private methods

        private void rateUnitSuiSetting_SettingChanged()
        {
            // Syncs the field only, without writing the setting back or raising
            // RateUnitElementChanged, so a change made directly to the setting updates
            // CurrentRateUnit silently.
            if ((int)m_currentRateUnit != m_rateUnitSuiSetting.Value)
            {
                m_currentRateUnit = (BandwidthRateUnit)m_rateUnitSuiSetting.Value;
            }
        }

        protected ISimplifiedTestConfiguration SimplifiedTestConfigInstance { get; private set; }
        protected IEthernetPortConfiguration EthernetPortConfigInstance { get; private set; }

        private void SimplifiedTestConfigObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            if (!IsConnected)
            {
                return;
            }
            
            // Check if this is the object which we are observing
            var optionSettings = e.BaseObject as ISimplifiedTestConfiguration;
            // Notifications for objects that are not an ISimplifiedTestConfiguration are ignored.
            if (optionSettings == null)
            {
                return;
            }

            m_instrumentNotificationRaisedForSettingChanges = true;
            UpdateInterfaceType(optionSettings);
        }

        /// <summary>
        /// Updates the Interface Type based on the current settings of the simplified configuration instrument.
        /// </summary>
        /// <param name="simplifiedTestConfig"></param>
        private void UpdateInterfaceType(ISimplifiedTestConfiguration simplifiedTestConfig)
        {
            // Only port 1 is consulted; an unchanged interface type leaves the rate units
            // untouched.
            var newInterfaceType = simplifiedTestConfig.GetInterfaceType(EPortId.PortId1);
            if (CurrentInterfaceType != newInterfaceType)
            {
                lock (m_lock)
                {
                    CurrentInterfaceType = newInterfaceType;
                }
                // updateRateUnit must run before UpdateRateUnitList, which reads the flags it
                // sets; no event reports the interface type itself, only the collection change
                // that follows.
                updateRateUnit();
                UpdateRateUnitList();
            }
        }

        private void EthernetPortConfigObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            if (!IsConnected)
            {
                return;
            }

            // Check if this is the object which we are observing
            var opticsConfig = e.BaseObject as EthernetPortConfiguration;
            // Ignored unless the object is the concrete EthernetPortConfiguration type.
            if (opticsConfig == null)
            {
                return;
            }

            m_instrumentNotificationRaisedForSettingChanges = true;
            UpdateSpeed(opticsConfig);
        }

        private void UpdateSpeed(IEthernetPortConfiguration ethernetPortConfiguration)
        {
            var newSpeed = ethernetPortConfiguration.Speed;
            // SpeedAuto is replaced by the negotiated AutoSpeed; example: SpeedAuto with AutoSpeed
            // at Speed10Gbps makes CurrentSpeed Speed10Gbps.
            if (newSpeed == ESpeed.SpeedAuto)
            {
                newSpeed = ethernetPortConfiguration.AutoSpeed;
            }      
            if (CurrentSpeed != newSpeed)
            {
                lock (m_lock)
                {
                    CurrentSpeed = newSpeed;
                }
                updateRateUnit();
                UpdateRateUnitList();

                // The speed event is raised after the list and unit are updated, so handlers see
                // rate units matching the new speed.
                RaiseSpeedElementChanged();
            }
        }

        private void updateRateUnit()
        {
            // Defaults before the switch: Gbps not offered, no Gbps default, Mbps default;
            // interface types without a case below keep these.
            m_isGbpsNeeded = false;
            m_isGbpsDefaultNeeded = false;
            m_isMbpsDefaultNeeded = true;

            lock (m_lock)
            {
                switch (CurrentInterfaceType)
                {
                    // Electrical offers Gbps only at 10 Gbps; Percent is kept, any other unit
                    // defaults to Mbps. Example: electrical at 10 Gbps with Gbps selected falls
                    // back to Mbps.
                    case EInterfaceType.TestInterfaceTypeElectrical:
                        if (CurrentSpeed == ESpeed.Speed10Gbps)
                        {                            
                            m_isGbpsNeeded = true;

                            if (m_currentRateUnit == BandwidthRateUnit.Percent)
                            {
                                m_isMbpsDefaultNeeded = false;
                            }
                        }

                        break;

                    // 10G optical offers Gbps and makes it the default unless Percent is selected,
                    // in which case Percent is kept.
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                        m_isGbpsNeeded = true;

                        if (m_currentRateUnit != BandwidthRateUnit.Percent)
                        {
                            m_isGbpsDefaultNeeded = true;
                        }

                        if (m_currentRateUnit == BandwidthRateUnit.Percent)
                        {
                            m_isMbpsDefaultNeeded = false;
                        }

                        break;

                    // 1G optical offers Gbps but never defaults to it: Percent is kept, and any
                    // other unit becomes Mbps.
                    case EInterfaceType.TestInterfaceTypeOptical_1GIG:
                        m_isGbpsNeeded = true;

                        if (m_currentRateUnit == BandwidthRateUnit.Percent)
                        {
                            m_isMbpsDefaultNeeded = false;
                        }

                        break;

                    // 100M optical does not offer Gbps; UpdateRateUnitList then moves a Gbps
                    // selection to Mbps and leaves Percent or Mbps alone.
                    case EInterfaceType.TestInterfaceTypeOptical_100_M:
                        m_isGbpsNeeded = false;
                        break;
                }
            }

            // The hook runs after the flags are set but before UpdateRateUnitList applies them.
            OnUpdateRateUnit();
        }

        private void UpdateRateUnitList()
        {
            lock (m_lock)
            {
                // Only Gbps is ever added or removed, so Percent and Mbps keep indexes 0 and 1;
                // the Contains check prevents a duplicate Gbps entry.
                if (m_isGbpsNeeded)
                {
                    if (!m_rateUnitList.Contains(GetBandwidthUnitItem(BandwidthRateUnit.Gbps)))
                    {
                        m_rateUnitList.Add(GetBandwidthUnitItem(BandwidthRateUnit.Gbps));
                    }
                }
                else
                {
                    m_rateUnitList.Remove(GetBandwidthUnitItem(BandwidthRateUnit.Gbps));
                }
            }

            // Until the first instrument notification, a persisted choice wins over the interface
            // defaults; the setter does nothing if it equals the current unit.
            if (!m_instrumentNotificationRaisedForSettingChanges && m_rateUnitChanged.Value)
            {
                CurrentRateUnit = (BandwidthRateUnit)m_rateUnitSuiSetting.Value;
            }
            else if (m_isGbpsNeeded)
            {                
                // Example: 10G optical with Mbps selected switches to Gbps; with Percent selected
                // neither default flag is set and Percent stays.
                if (m_isGbpsDefaultNeeded)
                {                    
                    CurrentRateUnit = BandwidthRateUnit.Gbps;
                }
                else if (m_isMbpsDefaultNeeded)
                {
                    CurrentRateUnit = BandwidthRateUnit.Mbps;
                }
            }
            else if (CurrentRateUnit == BandwidthRateUnit.Gbps)
            {
                // When Gbps is withdrawn, a Gbps selection falls back to Mbps.
                CurrentRateUnit = BandwidthRateUnit.Mbps;
            }

            // Raised on every call, even when neither the list nor the unit changed.
            RaiseRateUnitElementCollectionChanged();
        }
        #endregion Private methods

        #region Helper methods

        protected string GetBandwidthUnitItem(BandwidthRateUnit bandwidthRateUnit)
        {
            // Builds the localization key from the enum name, e.g. Gbps gives Design.Unit.Gbps;
            // list membership is checked against this localized text.
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", bandwidthRateUnit));
        }

        protected string GetString(string languageID, string key)
        {
            return Services.Globalization.GetString(languageID, key);
        }

        private void RaiseSpeedElementChanged()
        {
            // The delegate is copied first, so an unsubscribe between the null check and the call
            // cannot leave it null; the two raise methods below follow the same pattern.
            var handler = m_speedElementChanged;
            if (handler != null)
            {
                if (GetInvokable().InvokeRequired)
                {
                    GetInvokable().Invoke(new EventHandler(handler), new object[] { this, EventArgs.Empty });
                    return;
                }
                handler(this, EventArgs.Empty);
            }
        }

        private void RaiseRateUnitElementChanged()
        {
            var handler = m_rateUnitElementChanged;
            if (handler != null)
            {
                if (GetInvokable().InvokeRequired)
                {
                    GetInvokable().Invoke(new EventHandler(handler), new object[] { this, EventArgs.Empty });
                    return;
                }
                handler(this, EventArgs.Empty);
            }
        }

        private void RaiseRateUnitElementCollectionChanged()
        {
            var handler = m_rateUnitElementCollectionChanged;
            if (handler != null)
            {
                if (GetInvokable().InvokeRequired)
                {
                    GetInvokable().Invoke(new EventHandler(handler), new object[] { this, EventArgs.Empty });
                    return;
                }
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// All events in this class and the subclass's remote speed event are marshalled through
        /// this invokable from the common services.
        /// </summary>
        protected IInvokable GetInvokable()
        {
            return Services.Invokable;
        }
        #endregion Helper methods
    }
}
