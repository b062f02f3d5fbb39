/*
 * Keeps, for an RFC 2544 scenario page, two lists of selectable result units and the unit
 * currently chosen in each. One pair is for the back-to-back test and one is for the throughput
 * test, and each chosen unit is persisted through an integer SuiSetting. Each list varies along
 * two independent axes. A frames-per-burst or fps entry appears when the connected
 * threshold-injection model reports layer 2. A Gbps entry appears when OnUpdateRateUnit sees a
 * qualifying interface. Model change events drive the first axis and the base class drives the
 * second; both go through the same list-editing methods, which compare old and new combinations
 * and touch only the differing entries. The UI reads lists and indexes and is told of changes
 * through four events.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Instrument.Interop;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Implements both the base rate-unit handling and the RFC 2544 interface; the two tests are
    /// handled by parallel sets of fields, handlers and events that never read each other's state.
    /// </summary>
    public sealed class RFC2544ScenarioUIElementsProvider : ScenarioUIElementsProvider, IRFC2544ScenarioUIElementsProvider
    {
        /// <summary>
        /// Taken by both index properties, OnUpdateRateUnit and OnRestoreDefaults; one lock covers
        /// both tests' lists.
        /// </summary>
        private readonly object m_lock = new object();
        /// <summary>
        /// Key used to fetch the persisted throughput unit setting; fixed in the constructor.
        /// </summary>
        private readonly string m_throughputrateUnitSuiSettingName;
        /// <summary>
        /// Localized labels shown for throughput. UpdateThroughputRateUnitList keeps the order
        /// Mbps, Percent, then fps when present, then Gbps when present, so for a given
        /// ThroughputRateUnitType each position names exactly one unit.
        /// </summary>
        private readonly List<string> m_throughputrateUnitList;
        /// <summary>
        /// Cached copy of the persisted throughput unit, compared with the setting to skip
        /// redundant writes.
        /// </summary>
        private BandwidthRateUnit m_throughputcurrentRateUnit;
        /// <summary>
        /// Holds the unit as its integer enum value, so every read and write casts between int and
        /// BandwidthRateUnit.
        /// </summary>
        private readonly SuiSetting<int> m_throughputrateUnitSuiSetting;
        /// <summary>
        /// Records which optional entries the throughput list holds. It must match the list
        /// contents, because the list editor derives its inserts and removes from the difference
        /// between this value and the requested one.
        /// </summary>
        private ThroughputRateUnitType m_throughputUnitType;

        private readonly string m_backtobackrateUnitSuiSettingName;
        /// <summary>
        /// Same layout as the throughput list with FramesPerBurst in place of fps: Mbps, Percent,
        /// then FramesPerBurst, then Gbps.
        /// </summary>
        private readonly List<string> m_backtobackrateUnitList;
        /// <summary>
        /// Uses SuiConversionEthernet.RfcUnits rather than BandwidthRateUnit, so the two tests'
        /// current units are different enum types.
        /// </summary>
        private SuiConversionEthernet.RfcUnits m_backtobackcurrentRateUnit;
        private readonly SuiSetting<int> m_backtobackrateUnitSuiSetting;
        /// <summary>
        /// Kept in step with m_backtobackrateUnitList in the same way m_throughputUnitType is kept
        /// with its list.
        /// </summary>
        private BackToBackRateUnitType m_backtobackUnitType;

        /// <summary>
        /// Builds both lists in their two-entry form and loads each test's current unit from its
        /// persisted setting. The lists are widened only later, when models connect and when
        /// OnUpdateRateUnit runs.
        /// </summary>
        public RFC2544ScenarioUIElementsProvider(string rateUnitSuiSettingName, string rateUnitChangedSuiSettingName, ICommonServicesProvider servicesProvider)
            : base(rateUnitSuiSettingName, rateUnitChangedSuiSettingName, servicesProvider)
        {
            m_backtobackrateUnitSuiSettingName = "Rfc2544BackToBack_ResultUnit";
            // Mbps at index 0 and Percent at index 1; the index setter assumes these two positions
            // for every unit type.
            m_backtobackrateUnitList = new List<string> { GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.Mbps), GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.Percent) };
            // The cast throws if an object of another type is returned; a null result passes the
            // cast, so the check that follows is where a missing setting is caught.
            m_backtobackrateUnitSuiSetting = (SuiSetting<int>)Services.SettingManager.GetSuiSetting(m_backtobackrateUnitSuiSettingName);
            Guard.ThrowIfParamNull(m_backtobackrateUnitSuiSetting, "m_backtobackrateUnitSuiSetting");
            // The persisted unit may not be in the list yet, e.g. Gbps; until the list is widened,
            // BackToBackRateUnitIndex returns -1 for it.
            m_backtobackcurrentRateUnit = (SuiConversionEthernet.RfcUnits)m_backtobackrateUnitSuiSetting.Value;
            // Matches the two entries just added; changing either without the other breaks the
            // diff in UpdateBackToBackRateUnitList.
            m_backtobackUnitType = BackToBackRateUnitType.BaseRateUnits;

            m_throughputrateUnitSuiSettingName = "Rfc2544Throughput_ResultUnit";
            // Same starting order as the back-to-back list: Mbps at 0, Percent at 1.
            m_throughputrateUnitList = new List<string> { GetBandwidthUnitItem(BandwidthRateUnit.Mbps), GetBandwidthUnitItem(BandwidthRateUnit.Percent) };
            m_throughputrateUnitSuiSetting = (SuiSetting<int>)Services.SettingManager.GetSuiSetting(m_throughputrateUnitSuiSettingName);
            Guard.ThrowIfParamNull(m_throughputrateUnitSuiSetting, "m_throughputrateUnitSuiSetting");
            // As with back-to-back, a persisted fps or Gbps yields index -1 until the list gains
            // that entry.
            m_throughputcurrentRateUnit = (BandwidthRateUnit)m_throughputrateUnitSuiSetting.Value;
            m_throughputUnitType = ThroughputRateUnitType.BaseRateUnits;
        }

        /// <summary>
        /// Fetches both threshold-injection models, hooks their change events, brings each list in
        /// line with the model's current layer, and only then starts listening to the persisted
        /// settings. The immediate update calls are needed because the change events report only
        /// later changes.
        /// </summary>
        protected override void OnScenarioUIConnectModels(IProtocolModelProviderProvider pageModelProvider)
        {
            // Both models come from the same IRfc2544ScenarioModelProvider; the cast to BaseObject
            // throws if a model does not derive from it.
            RFC2544BackToBackTestThresholdInjectionInstance = pageModelProvider.GetModelProvider<IRfc2544ScenarioModelProvider>().RFC2544BackToBackTestThresholdInjectionModel;
            ((BaseObject)RFC2544BackToBackTestThresholdInjectionInstance).BaseObjectChanged += RFC2544BackToBackThresholdInjectionBaseObjectChanged;
            // Fetched and hooked the same way as the back-to-back model.
            RFC2544ThroughputTestThresholdInjectionInstance = pageModelProvider.GetModelProvider<IRfc2544ScenarioModelProvider>().RFC2544ThroughputTestThresholdInjectionModel;
            ((BaseObject)RFC2544ThroughputTestThresholdInjectionInstance).BaseObjectChanged += RFC2544ThroughputThresholdInjectionBaseObjectChanged;

            // Each update also raises its collection-changed event, so subscribers redraw the
            // lists at connect time.
            updateBacktoBackRateUnit(RFC2544BackToBackTestThresholdInjectionInstance);
            updateThroughputRateUnit(RFC2544ThroughputTestThresholdInjectionInstance);
            // Attached after the lists are adjusted, so setting callbacks never see the
            // pre-connect lists.
            m_backtobackrateUnitSuiSetting.SettingChanged += MRateBackToBackUnitSuiSettingSettingChanged;
            m_throughputrateUnitSuiSetting.SettingChanged += MThroughputrateUnitSuiSettingSettingChanged;
        }

        /// <summary>
        /// Undoes the connect step. Null checks let a disconnect run when a model was never
        /// attached.
        /// </summary>
        protected override void OnScenarioUIDisconnectModels()
        {
            if (RFC2544BackToBackTestThresholdInjectionInstance != null)
            {
                ((BaseObject)RFC2544BackToBackTestThresholdInjectionInstance).BaseObjectChanged -= RFC2544BackToBackThresholdInjectionBaseObjectChanged;
                // Clearing the reference lets the next connect assign a fresh model.
                RFC2544BackToBackTestThresholdInjectionInstance = null;
            }

            if (RFC2544ThroughputTestThresholdInjectionInstance != null)
            {
                ((BaseObject)RFC2544ThroughputTestThresholdInjectionInstance).BaseObjectChanged -= RFC2544ThroughputThresholdInjectionBaseObjectChanged;
                RFC2544ThroughputTestThresholdInjectionInstance = null;
            }

            // Detached so that setting changes made while disconnected no longer update the cached
            // units.
            m_backtobackrateUnitSuiSetting.SettingChanged -= MRateBackToBackUnitSuiSettingSettingChanged;
            m_throughputrateUnitSuiSetting.SettingChanged -= MThroughputrateUnitSuiSettingSettingChanged;
        }

        /// <summary>
        /// Back-to-back model attached in OnScenarioUIConnectModels and cleared on disconnect.
        /// </summary>
        private IRFC2544BackToBackTestThresholdInjection RFC2544BackToBackTestThresholdInjectionInstance
        {
            get; 
            set;
        }

        /// <summary>
        /// Handles any change on the back-to-back model by re-evaluating the list from its Layer.
        /// </summary>
        private void RFC2544BackToBackThresholdInjectionBaseObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            // Notifications arriving while the page is not connected are dropped, so the lists
            // change only between connect and disconnect.
            if (!IsConnected)
            {
                return;
            }

            // Uses the object carried in the event args rather than the stored instance; args
            // holding another object type are ignored.
            IRFC2544BackToBackTestThresholdInjection n = e.BaseObject as IRFC2544BackToBackTestThresholdInjection;
            if (n == null)
            {
                return;
            }

            updateBacktoBackRateUnit(n);
        }

        /// <summary>
        /// Toggles only the layer-2 axis of the back-to-back type and keeps the Gbps axis. Example:
        /// with type BaseRateUnitPlusGbps and Layer RFC2544Layer2, the result is AllRateUnits, so
        /// Mbps, Percent, Gbps becomes Mbps, Percent, FramesPerBurst, Gbps. When the layer already
        /// matches, the type stays the same and only the collection-changed event is raised.
        /// </summary>
        private void updateBacktoBackRateUnit(IRFC2544BackToBackTestThresholdInjection rfc2544BackToBackTestThresholdInjection)
        {
            // Starts as "no change", which covers the cases the switches omit: the type already
            // has, or already lacks, the burst entry.
            BackToBackRateUnitType backtobackrateUnittype = m_backtobackUnitType;
            // Any layer other than RFC2544Layer2 takes the burst entry out.
            if (rfc2544BackToBackTestThresholdInjection.Layer == ERFC2544Layer.RFC2544Layer2)
            {
                switch (m_backtobackUnitType)
                {
                    case BackToBackRateUnitType.BaseRateUnits:
                        backtobackrateUnittype = BackToBackRateUnitType.BaseRateUnitsPlusburst;
                        break;
                    case BackToBackRateUnitType.BaseRateUnitPlusGbps:
                        backtobackrateUnittype = BackToBackRateUnitType.AllRateUnits;
                        break;
                }
            }
            else
            {
                switch (m_backtobackUnitType)
                {
                    case BackToBackRateUnitType.BaseRateUnitsPlusburst:
                        backtobackrateUnittype = BackToBackRateUnitType.BaseRateUnits;
                        break;
                    case BackToBackRateUnitType.AllRateUnits:
                        backtobackrateUnittype = BackToBackRateUnitType.BaseRateUnitPlusGbps;
                        break;
                }
            }

            // The list is edited before notifying, so handlers read the new contents.
            UpdateBackToBackRateUnitList(backtobackrateUnittype);
            RaiseBackToBackRateUnitElementCollectionChanged();
        }

        /// <summary>
        /// Moves the list from the combination in m_backtobackUnitType to the requested one with
        /// the fewest edits, then records the new type; equal types do nothing. Removes match by
        /// localized label, so each unit's label must be distinct for the right entry to go.
        /// </summary>
        private void UpdateBackToBackRateUnitList(BackToBackRateUnitType currentbacktobackUnitType)
        {
            if (currentbacktobackUnitType != m_backtobackUnitType)
            {
                switch (m_backtobackUnitType)
                {
                    // From the two-entry base, new entries go in at index 2, and Gbps follows
                    // FramesPerBurst at 3 when both are added.
                    case BackToBackRateUnitType.BaseRateUnits:
                        switch (currentbacktobackUnitType)
                        {
                            case BackToBackRateUnitType.BaseRateUnitsPlusburst:
                                m_backtobackrateUnitList.Insert(2, GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.FramesPerBurst));
                                break;
                            case BackToBackRateUnitType.BaseRateUnitPlusGbps:
                                m_backtobackrateUnitList.Insert(2, GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.Gbps));
                                break;
                            case BackToBackRateUnitType.AllRateUnits:
                                m_backtobackrateUnitList.Insert(2, GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.FramesPerBurst));
                                m_backtobackrateUnitList.Insert(3, GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.Gbps));
                                break;
                        }
                        break;
                    // Starting from Mbps, Percent, FramesPerBurst.
                    case BackToBackRateUnitType.BaseRateUnitsPlusburst:
                        switch (currentbacktobackUnitType)
                        {
                            case BackToBackRateUnitType.BaseRateUnits:
                                m_backtobackrateUnitList.Remove(GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.FramesPerBurst));
                                break;
                            case BackToBackRateUnitType.BaseRateUnitPlusGbps:
                                m_backtobackrateUnitList.Remove(GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.FramesPerBurst));
                                // After FramesPerBurst is removed the list has two entries again,
                                // so Gbps goes to index 2.
                                m_backtobackrateUnitList.Insert(2, GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.Gbps));
                                break;
                            case BackToBackRateUnitType.AllRateUnits:
                                // Gbps goes after FramesPerBurst, at index 3.
                                m_backtobackrateUnitList.Insert(3, GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.Gbps));
                                break;
                        }
                        break;
                    // Starting from Mbps, Percent, Gbps.
                    case BackToBackRateUnitType.BaseRateUnitPlusGbps:
                        switch (currentbacktobackUnitType)
                        {
                            case BackToBackRateUnitType.BaseRateUnits:
                                m_backtobackrateUnitList.Remove(GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.Gbps));
                                break;
                            case BackToBackRateUnitType.BaseRateUnitsPlusburst:
                                // Inserting FramesPerBurst at 2 pushes Gbps to 3 before Gbps is
                                // removed, leaving Mbps, Percent, FramesPerBurst.
                                m_backtobackrateUnitList.Insert(2, GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.FramesPerBurst));
                                m_backtobackrateUnitList.Remove(GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.Gbps));
                                break;
                            case BackToBackRateUnitType.AllRateUnits:
                                // Inserting at 2 places FramesPerBurst ahead of Gbps, giving the
                                // full order.
                                m_backtobackrateUnitList.Insert(2, GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.FramesPerBurst));
                                break;
                        }
                        break;
                    // From the full list, entries are removed by label, so no positions need
                    // adjusting.
                    case BackToBackRateUnitType.AllRateUnits:
                        switch (currentbacktobackUnitType)
                        {
                            case BackToBackRateUnitType.BaseRateUnits:
                                m_backtobackrateUnitList.Remove(GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.FramesPerBurst));
                                m_backtobackrateUnitList.Remove(GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.Gbps));
                                break;
                            case BackToBackRateUnitType.BaseRateUnitsPlusburst:
                                m_backtobackrateUnitList.Remove(GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.Gbps));
                                break;
                            case BackToBackRateUnitType.BaseRateUnitPlusGbps:
                                m_backtobackrateUnitList.Remove(GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits.FramesPerBurst));
                                break;
                        }
                        break;
                }

                // Set only after the list edit, so type and list agree again.
                m_backtobackUnitType = currentbacktobackUnitType;
            }
        }

        /// <summary>
        /// Syncs the cache when the persisted value changes elsewhere. It raises no event, so the
        /// UI sees the new unit on its next read.
        /// </summary>
        private void MRateBackToBackUnitSuiSettingSettingChanged()
        {
            if (m_backtobackcurrentRateUnit != (SuiConversionEthernet.RfcUnits)m_backtobackrateUnitSuiSetting.Value)
            {
                m_backtobackcurrentRateUnit = (SuiConversionEthernet.RfcUnits)m_backtobackrateUnitSuiSetting.Value;
            }
        }

        /// <summary>
        /// Looks up the localized label under "Design.Unit." plus the enum member name, e.g.
        /// Design.Unit.Mbps for RfcUnits.Mbps. These labels are both the list entries and the keys
        /// used by IndexOf and Remove.
        /// </summary>
        private string GetRFC2544BackToBackUnitItem(SuiConversionEthernet.RfcUnits rfc2544RateUnit)
        {
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", rfc2544RateUnit));
        }

        /// <summary>
        /// Wraps the live list without copying, so later edits show through the returned
        /// collection.
        /// </summary>
        public ReadOnlyCollection<string> GetBackToBackAvailableRateUnit()
        {
            return new ReadOnlyCollection<string>(m_backtobackrateUnitList);
        }

        /// <summary>
        /// Gets and sets the current bandwidth back to back rate unit.
        /// </summary>
        public SuiConversionEthernet.RfcUnits CurrentBackToBackRateUnit
        {
            get
            {
                return m_backtobackcurrentRateUnit;
            }
            set
            {
                // The cache is set before the setting is written, so if the setting's change
                // handler runs, it finds the cache already equal and does nothing.
                if (m_backtobackcurrentRateUnit != value)
                {
                    m_backtobackcurrentRateUnit = value;
                    m_backtobackrateUnitSuiSetting.Value = (int)m_backtobackcurrentRateUnit;
                }

                // Raised even when the value is unchanged, so assigning the same unit still
                // refreshes subscribers.
                RaiseBackToBackRateUnitElementChanged();
            }
        }

        /// <summary>
        /// Raises the <see cref="BacktoBackRateUnitElementChanged"/> event.
        /// </summary>
        private void RaiseBackToBackRateUnitElementChanged()
        {
            // Null when nobody has subscribed.
            if (this.m_backtobackRateUnitElementChanged != null)
            {
                // Off the invokable's thread, the handler runs through Invoke, which waits for it
                // to finish; otherwise it is called directly.
                if (this.GetInvokable().InvokeRequired)
                {
                    this.GetInvokable().Invoke(new EventHandler(this.m_backtobackRateUnitElementChanged), new object[] { this, EventArgs.Empty });
                }
                else
                {
                    this.m_backtobackRateUnitElementChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="BacktoBackRateUnitElementCollectionChanged"/> event.
        /// </summary>
        private void RaiseBackToBackRateUnitElementCollectionChanged()
        {
            // Same dispatch as the element-changed raise, for the list-changed event.
            if (this.m_backtobackrateUnitElementCollectionChanged != null)
            {
                if (this.GetInvokable().InvokeRequired)
                {
                    this.GetInvokable().Invoke(new EventHandler(this.m_backtobackrateUnitElementCollectionChanged), new object[] { this, EventArgs.Empty });
                }
                else
                {
                    this.m_backtobackrateUnitElementCollectionChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Occurs when the value of RateUnit is changed.
        /// </summary>
        private event EventHandler m_backtobackRateUnitElementChanged;

        /// <summary>
        /// Occurs when the value of RateUnit is changed.
        /// </summary>
        public event EventHandler BacktoBackRateUnitElementChanged
        {
            add
            {
                // A new handler is called once at once, before being stored, so it can read the
                // current unit when it subscribes. This call runs on the subscriber's thread
                // without the invokable check.
                value(this, EventArgs.Empty);
                this.m_backtobackRateUnitElementChanged += value;
            }
            remove
            {
                this.m_backtobackRateUnitElementChanged -= value;
            }
        }

        /// <summary>
        /// Occurs when the m_RateUnitElementCollectionChanged is changed.
        /// </summary>
        private event EventHandler m_backtobackrateUnitElementCollectionChanged;

        /// <summary>
        /// Occurs when the value of RateUnitElementCollection is changed.
        /// </summary>
        public event EventHandler BacktoBackRateUnitElementCollectionChanged
        {
            add
            {
                // Called once on subscription as well, so the handler can load the current list
                // straight away.
                value(this, EventArgs.Empty);
                this.m_backtobackrateUnitElementCollectionChanged += value;
            }
            remove
            {
                this.m_backtobackrateUnitElementCollectionChanged -= value;
            }
        }

        /// <summary>
        /// Throughput model attached in OnScenarioUIConnectModels and cleared on disconnect.
        /// </summary>
        private IRFC2544ThroughputTestThresholdInjection RFC2544ThroughputTestThresholdInjectionInstance
        {
            get;
            set;
        }

        /// <summary>
        /// Handles any change on the throughput model by re-evaluating the list from its Layer.
        /// </summary>
        private void RFC2544ThroughputThresholdInjectionBaseObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            // Dropped while not connected, as with the back-to-back handler.
            if (!IsConnected)
            {
                return;
            }

            // Args that carry another object type are ignored.
            IRFC2544ThroughputTestThresholdInjection n = e.BaseObject as IRFC2544ThroughputTestThresholdInjection;
            if (n == null)
            {
                return;
            }

            updateThroughputRateUnit(n);
        }

        /// <summary>
        /// Toggles only the layer-2 axis of the throughput type and keeps the Gbps axis. Example:
        /// BaseRateUnits with Layer RFC2544Layer2 gives BaseRateUnitsPlusframeps, so the list
        /// becomes Mbps, Percent, fps. Leaving layer 2 from AllRateUnits gives
        /// BaseRateUnitPlusGbps.
        /// </summary>
        private void updateThroughputRateUnit(IRFC2544ThroughputTestThresholdInjection rfc2544ThroughputTestThresholdInjection)
        {
            ThroughputRateUnitType throughputrateUnittype = m_throughputUnitType;
            if (rfc2544ThroughputTestThresholdInjection.Layer == ERFC2544Layer.RFC2544Layer2)
            {
                switch (m_throughputUnitType)
                {
                    case ThroughputRateUnitType.BaseRateUnits:
                        throughputrateUnittype = ThroughputRateUnitType.BaseRateUnitsPlusframeps;
                        break;
                    case ThroughputRateUnitType.BaseRateUnitPlusGbps:
                        throughputrateUnittype = ThroughputRateUnitType.AllRateUnits;
                        break;
                }
            }
            else
            {
                switch (m_throughputUnitType)
                {
                    case ThroughputRateUnitType.BaseRateUnitsPlusframeps:
                        throughputrateUnittype = ThroughputRateUnitType.BaseRateUnits;
                        break;
                    case ThroughputRateUnitType.AllRateUnits:
                        throughputrateUnittype = ThroughputRateUnitType.BaseRateUnitPlusGbps;
                        break;
                }
            }

            // The list is edited before notifying, so handlers read the new contents.
            UpdateThroughputRateUnitList(throughputrateUnittype);
            RaiseThroughputRateUnitElementCollectionChanged();
        }

        /// <summary>
        /// Same diff as UpdateBackToBackRateUnitList with fps in place of FramesPerBurst. It does
        /// nothing when the types are equal, and records the new type after the edit.
        /// </summary>
        private void UpdateThroughputRateUnitList(ThroughputRateUnitType currentThroughputUnitType)
        {
            if (currentThroughputUnitType != m_throughputUnitType)
            {
                switch (m_throughputUnitType)
                {
                    case ThroughputRateUnitType.BaseRateUnits:
                        switch (currentThroughputUnitType)
                        {
                            case ThroughputRateUnitType.BaseRateUnitsPlusframeps:
                                // The list has two entries here, so the first optional entry goes
                                // to index 2.
                                m_throughputrateUnitList.Insert(2, GetBandwidthUnitItem(BandwidthRateUnit.fps));
                                break;
                            case ThroughputRateUnitType.BaseRateUnitPlusGbps:
                                m_throughputrateUnitList.Insert(2, GetBandwidthUnitItem(BandwidthRateUnit.Gbps));
                                break;
                            case ThroughputRateUnitType.AllRateUnits:
                                m_throughputrateUnitList.Insert(2, GetBandwidthUnitItem(BandwidthRateUnit.fps));
                                m_throughputrateUnitList.Insert(3, GetBandwidthUnitItem(BandwidthRateUnit.Gbps));
                                break;
                        }
                        break;
                    case ThroughputRateUnitType.BaseRateUnitsPlusframeps:
                        switch (currentThroughputUnitType)
                        {
                            case ThroughputRateUnitType.BaseRateUnits:
                                m_throughputrateUnitList.Remove(GetBandwidthUnitItem(BandwidthRateUnit.fps));
                                break;
                            case ThroughputRateUnitType.BaseRateUnitPlusGbps:
                                m_throughputrateUnitList.Remove(GetBandwidthUnitItem(BandwidthRateUnit.fps));
                                // fps is removed first, so Gbps lands at 2 in the two-entry list.
                                m_throughputrateUnitList.Insert(2, GetBandwidthUnitItem(BandwidthRateUnit.Gbps));
                                break;
                            case ThroughputRateUnitType.AllRateUnits:
                                // Gbps goes after fps, at index 3.
                                m_throughputrateUnitList.Insert(3, GetBandwidthUnitItem(BandwidthRateUnit.Gbps));
                                break;
                        }
                        break;
                    case ThroughputRateUnitType.BaseRateUnitPlusGbps:
                        switch (currentThroughputUnitType)
                        {
                            case ThroughputRateUnitType.BaseRateUnits:
                                m_throughputrateUnitList.Remove(GetBandwidthUnitItem(BandwidthRateUnit.Gbps));
                                break;
                            case ThroughputRateUnitType.BaseRateUnitsPlusframeps:
                                // The insert pushes Gbps to 3 before it is removed, leaving Mbps,
                                // Percent, fps.
                                m_throughputrateUnitList.Insert(2, GetBandwidthUnitItem(BandwidthRateUnit.fps));
                                m_throughputrateUnitList.Remove(GetBandwidthUnitItem(BandwidthRateUnit.Gbps));
                                break;
                            case ThroughputRateUnitType.AllRateUnits:
                                m_throughputrateUnitList.Insert(2, GetBandwidthUnitItem(BandwidthRateUnit.fps));
                                break;
                        }
                        break;
                    case ThroughputRateUnitType.AllRateUnits:
                        switch (currentThroughputUnitType)
                        {
                            case ThroughputRateUnitType.BaseRateUnits:
                                // Removes match by label, so order of the two removals does not
                                // matter.
                                m_throughputrateUnitList.Remove(GetBandwidthUnitItem(BandwidthRateUnit.fps));
                                m_throughputrateUnitList.Remove(GetBandwidthUnitItem(BandwidthRateUnit.Gbps));
                                break;
                            case ThroughputRateUnitType.BaseRateUnitsPlusframeps:
                                m_throughputrateUnitList.Remove(GetBandwidthUnitItem(BandwidthRateUnit.Gbps));
                                break;
                            case ThroughputRateUnitType.BaseRateUnitPlusGbps:
                                m_throughputrateUnitList.Remove(GetBandwidthUnitItem(BandwidthRateUnit.fps));
                                break;
                        }
                        break;
                }

                m_throughputUnitType = currentThroughputUnitType;
            }
        }

        /// <summary>
        /// Syncs the cache when the persisted value changes elsewhere; no event is raised.
        /// </summary>
        private void MThroughputrateUnitSuiSettingSettingChanged()
        {
            if (m_throughputcurrentRateUnit != (BandwidthRateUnit)m_throughputrateUnitSuiSetting.Value)
            {
                m_throughputcurrentRateUnit = (BandwidthRateUnit)m_throughputrateUnitSuiSetting.Value;
            }
        }

        /// <summary>
        /// Live wrapper over the list, not a copy.
        /// </summary>
        public ReadOnlyCollection<string> GetThroughputAvailableRateUnit()
        {
            return new ReadOnlyCollection<string>(m_throughputrateUnitList);
        }

        /// <summary>
        /// Gets and sets the current bandwidth Throughput rate unit.
        /// </summary>
        public BandwidthRateUnit CurrentThroughputRateUnit
        {
            get
            {
                return m_throughputcurrentRateUnit;
            }
            set
            {
                if (m_throughputcurrentRateUnit != value)
                {
                    // Cache first, then the setting, so the setting's change handler finds nothing
                    // to update.
                    m_throughputcurrentRateUnit = value;
                    m_throughputrateUnitSuiSetting.Value = (int)m_throughputcurrentRateUnit;
                }

                // Raised even when the unit did not change.
                RaiseThroughputRateUnitElementChanged();
            }
        }

        /// <summary>
        /// Raises the <see cref="ThroughputRateUnitElementChanged"/> event.
        /// </summary>
        private void RaiseThroughputRateUnitElementChanged()
        {
            // Null when nobody has subscribed.
            if (this.m_throughputRateUnitElementChanged != null)
            {
                // Marshals through Invoke off the invokable's thread and waits; otherwise calls
                // directly.
                if (this.GetInvokable().InvokeRequired)
                {
                    this.GetInvokable().Invoke(new EventHandler(this.m_throughputRateUnitElementChanged), new object[] { this, EventArgs.Empty });
                }
                else
                {
                    this.m_throughputRateUnitElementChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="ThroughputRateUnitElementCollectionChanged"/> event.
        /// </summary>
        private void RaiseThroughputRateUnitElementCollectionChanged()
        {
            // Same dispatch, for the throughput list-changed event.
            if (this.m_throughputRateUnitElementCollectionChanged != null)
            {
                if (this.GetInvokable().InvokeRequired)
                {
                    this.GetInvokable().Invoke(new EventHandler(this.m_throughputRateUnitElementCollectionChanged), new object[] { this, EventArgs.Empty });
                }
                else
                {
                    this.m_throughputRateUnitElementCollectionChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Occurs when the value of RateUnit is changed.
        /// </summary>
        private event EventHandler m_throughputRateUnitElementChanged;

        /// <summary>
        /// Occurs when the value of RateUnit is changed.
        /// </summary>
        public event EventHandler ThroughputRateUnitElementChanged
        {
            add
            {
                // The handler is called once on subscription, on the subscriber's thread.
                value(this, EventArgs.Empty);
                this.m_throughputRateUnitElementChanged += value;
            }
            remove
            {
                this.m_throughputRateUnitElementChanged -= value;
            }
        }

        /// <summary>
        /// Occurs when the m_RateUnitElementCollectionChanged is changed.
        /// </summary>
        private event EventHandler m_throughputRateUnitElementCollectionChanged;

        /// <summary>
        /// Occurs when the value of RateUnitElementCollection is changed.
        /// </summary>
        public event EventHandler ThroughputRateUnitElementCollectionChanged
        {
            add
            {
                // The handler is called once on subscription so it can load the current list.
                value(this, EventArgs.Empty);
                this.m_throughputRateUnitElementCollectionChanged += value;
            }
            remove
            {
                this.m_throughputRateUnitElementCollectionChanged -= value;
            }
        }

        /// <summary>
        /// Position of the current back-to-back unit within the visible list, as a UI selector
        /// expects it.
        /// </summary>
        public int BackToBackRateUnitIndex
        {
            get
            {
                int index;
                lock (m_lock)
                {
                    // Looks up the current unit's label. The result is -1 when the label is
                    // absent, e.g. Gbps persisted while the type is BaseRateUnits.
                    index = m_backtobackrateUnitList.IndexOf(GetRFC2544BackToBackUnitItem(CurrentBackToBackRateUnit));
                }
                return index;
            }
            // Maps a position back to a unit using the fixed order Mbps, Percent, then burst or
            // Gbps for the current type.
            set
            {
                lock (m_lock)
                {
                    if (value < 0 && value >= m_backtobackrateUnitList.Count)
                    {
                        return;
                    }

                    // Example: type AllRateUnits with value 3 sets Gbps; the same 3 under
                    // BaseRateUnitsPlusburst matches no case and leaves the unit as it was.
                    switch (m_backtobackUnitType)
                    {
                        case BackToBackRateUnitType.BaseRateUnits:
                            switch (value)
                            {
                                case 1:
                                    // The assignment persists the unit and raises the
                                    // element-changed event while m_lock is still held.
                                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.Percent;
                                    break;

                                case 0:
                                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.Mbps;
                                    break;
                            }
                            break;
                        case BackToBackRateUnitType.BaseRateUnitsPlusburst:
                            switch (value)
                            {
                                case 1:
                                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.Percent;
                                    break;

                                case 0:
                                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.Mbps;
                                    break;

                                // Position 2 is FramesPerBurst only when Gbps is absent or follows
                                // it.
                                case 2:
                                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.FramesPerBurst;
                                    break;
                            }
                            break;
                        case BackToBackRateUnitType.BaseRateUnitPlusGbps:
                            switch (value)
                            {
                                case 1:
                                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.Percent;
                                    break;

                                case 0:
                                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.Mbps;
                                    break;

                                // Without the burst entry, Gbps sits at position 2.
                                case 2:
                                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.Gbps;
                                    break;
                            }
                            break;
                        case BackToBackRateUnitType.AllRateUnits:
                            switch (value)
                            {
                                case 1:
                                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.Percent;
                                    break;

                                case 0:
                                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.Mbps;
                                    break;

                                case 2:
                                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.FramesPerBurst;
                                    break;

                                // Position 3 exists only in the full list.
                                case 3:
                                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.Gbps;
                                    break;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Position of the current throughput unit within the visible list.
        /// </summary>
        public int ThroughputRateUnitIndex
        {
            get
            {
                int index;
                lock (m_lock)
                {
                    // Returns -1 when the current unit's label is not listed.
                    index = m_throughputrateUnitList.IndexOf(GetBandwidthUnitItem(CurrentThroughputRateUnit));
                }
                return index;
            }
            set
            {
                lock (m_lock)
                {
                    if (value < 0 && value >= m_throughputrateUnitList.Count)
                    {
                        return;
                    }

                    // Example: type BaseRateUnitPlusGbps with value 2 sets Gbps; under
                    // BaseRateUnitsPlusframeps the same 2 sets fps.
                    switch (m_throughputUnitType)
                    {
                        case ThroughputRateUnitType.BaseRateUnits:
                            switch (value)
                            {
                                case 1:
                                    CurrentThroughputRateUnit = BandwidthRateUnit.Percent;
                                    break;

                                case 0:
                                    CurrentThroughputRateUnit = BandwidthRateUnit.Mbps;
                                    break;
                            }
                            break;
                        case ThroughputRateUnitType.BaseRateUnitsPlusframeps:
                            switch (value)
                            {
                                case 1:
                                    CurrentThroughputRateUnit = BandwidthRateUnit.Percent;
                                    break;

                                case 0:
                                    CurrentThroughputRateUnit = BandwidthRateUnit.Mbps;
                                    break;

                                case 2:
                                    CurrentThroughputRateUnit = BandwidthRateUnit.fps;
                                    break;
                            }
                            break;
                        case ThroughputRateUnitType.BaseRateUnitPlusGbps:
                            switch (value)
                            {
                                case 1:
                                    CurrentThroughputRateUnit = BandwidthRateUnit.Percent;
                                    break;

                                case 0:
                                    CurrentThroughputRateUnit = BandwidthRateUnit.Mbps;
                                    break;

                                case 2:
                                    // Without fps, Gbps sits at position 2.
                                    CurrentThroughputRateUnit = BandwidthRateUnit.Gbps;
                                    break;
                            }
                            break;
                        case ThroughputRateUnitType.AllRateUnits:
                            switch (value)
                            {
                                case 1:
                                    CurrentThroughputRateUnit = BandwidthRateUnit.Percent;
                                    break;

                                case 0:
                                    CurrentThroughputRateUnit = BandwidthRateUnit.Mbps;
                                    break;

                                case 2:
                                    CurrentThroughputRateUnit = BandwidthRateUnit.fps;
                                    break;

                                case 3:
                                    // Position 3 exists only in the full list.
                                    CurrentThroughputRateUnit = BandwidthRateUnit.Gbps;
                                    break;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the Gbps axis of both tests from the base class's CurrentInterfaceType and
        /// CurrentSpeed, keeping the layer-2 axis. It then adjusts the current units outside the
        /// lock and raises both list-changed events.
        /// </summary>
        protected override void OnUpdateRateUnit()
        {
            // Decides whether Gbps entries are offered.
            bool isEthernet = false;
            // This flag and the next are set only for 10GIG LAN/WAN, where the current unit is
            // moved to Gbps unless it is Percent.
            bool bIschangeRfc2544BackToBack = false;
            bool bIschangeThroughput = false;

            BackToBackRateUnitType backtobackrateUnittype = m_backtobackUnitType;
            ThroughputRateUnitType throughputrateUnittype = m_throughputUnitType;

            lock (m_lock)
            {
                switch (CurrentInterfaceType)
                {
                    // 1GIG optical qualifies only at Speed10Gbps, and there the current units are
                    // left as they are.
                    case EInterfaceType.TestInterfaceTypeOptical_1GIG:
                        if (CurrentSpeed == ESpeed.Speed10Gbps)
                        {
                            isEthernet = true;
                        }
                        break;
                    // Example: 10GIG_LAN, throughput unit Mbps, type BaseRateUnitsPlusframeps. The
                    // type becomes AllRateUnits, the list becomes Mbps, Percent, fps, Gbps, the
                    // unit is set to Gbps and ThroughputRateUnitIndex reads 3. A Percent unit
                    // would have stayed.
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                        isEthernet = true;
                        if (m_backtobackcurrentRateUnit != SuiConversionEthernet.RfcUnits.Percent)
                        {
                            bIschangeRfc2544BackToBack = true;
                        }
                        if (m_throughputcurrentRateUnit != BandwidthRateUnit.Percent)
                        {
                            bIschangeThroughput = true;
                        }
                        break;
                    // Electrical gets Gbps entries without forcing the current units.
                    case EInterfaceType.TestInterfaceTypeElectrical:
                        isEthernet = true;
                        break;
                }

                // Any other interface type takes the else branch and loses the Gbps entries.
                if (isEthernet)
                {
                    // Adds Gbps while keeping whether fps is present; types that already include
                    // Gbps are left as they are.
                    switch (m_throughputUnitType)
                    {
                        case ThroughputRateUnitType.BaseRateUnits:
                            throughputrateUnittype = ThroughputRateUnitType.BaseRateUnitPlusGbps;
                            break;
                        case ThroughputRateUnitType.BaseRateUnitsPlusframeps:
                            throughputrateUnittype = ThroughputRateUnitType.AllRateUnits;
                            break;
                    }

                    switch (m_backtobackUnitType)
                    {
                        case BackToBackRateUnitType.BaseRateUnits:
                            backtobackrateUnittype = BackToBackRateUnitType.BaseRateUnitPlusGbps;
                            break;
                        case BackToBackRateUnitType.BaseRateUnitsPlusburst:
                            backtobackrateUnittype = BackToBackRateUnitType.AllRateUnits;
                            break;
                    }
                }
                else
                {
                    // Removes Gbps while keeping whether fps is present.
                    switch (m_throughputUnitType)
                    {
                        case ThroughputRateUnitType.BaseRateUnitPlusGbps:
                            throughputrateUnittype = ThroughputRateUnitType.BaseRateUnits;
                            break;
                        case ThroughputRateUnitType.AllRateUnits:
                            throughputrateUnittype = ThroughputRateUnitType.BaseRateUnitsPlusframeps;
                            break;
                    }

                    switch (m_backtobackUnitType)
                    {
                        case BackToBackRateUnitType.BaseRateUnitPlusGbps:
                            backtobackrateUnittype = BackToBackRateUnitType.BaseRateUnits;
                            break;
                        case BackToBackRateUnitType.AllRateUnits:
                            backtobackrateUnittype = BackToBackRateUnitType.BaseRateUnitsPlusburst;
                            break;
                    }
                }

                // Both list edits happen under m_lock; the unit setters below run outside it.
                UpdateThroughputRateUnitList(throughputrateUnittype);
                UpdateBackToBackRateUnitList(backtobackrateUnittype);
            }

            if (isEthernet)
            {
                if (bIschangeThroughput)
                {
                    // Gbps is in the list by now, so the index getter finds it.
                    CurrentThroughputRateUnit = BandwidthRateUnit.Gbps;
                }

                if (bIschangeRfc2544BackToBack)
                {
                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.Gbps;
                }
            }
            else
            {
                // Once Gbps leaves the list, a current Gbps unit falls back to Mbps, so the index
                // getters do not return -1.
                if (CurrentThroughputRateUnit == BandwidthRateUnit.Gbps)
                {
                    CurrentThroughputRateUnit = BandwidthRateUnit.Mbps;
                }

                if (CurrentBackToBackRateUnit == SuiConversionEthernet.RfcUnits.Gbps)
                {
                    CurrentBackToBackRateUnit = SuiConversionEthernet.RfcUnits.Mbps;
                }
            }

            // Raised even when neither list changed.
            RaiseThroughputRateUnitElementCollectionChanged();
            RaiseBackToBackRateUnitElementCollectionChanged();
        }

        /// <summary>
        /// The default is Gbps on the SFP ports and Mbps everywhere else. The setters persist the
        /// change and raise element-changed for each test. As in OnUpdateRateUnit, they run after
        /// the lock is released, so a UI-thread handler reading an index property, which takes the
        /// same lock, is not blocked during the synchronous Invoke.
        /// </summary>
        protected override void OnRestoreDefaults()
        {
            // Only 10GIG LAN/WAN count as optical here. Electrical and 10Gbps 1GIG optical
            // interfaces, which OnUpdateRateUnit also gives Gbps entries, restore to Mbps.
            bool isOptical = false;

            // The lock covers only the interface read; the unit lists are not touched here.
            lock (m_lock)
            {
                switch (CurrentInterfaceType)
                {
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                        isOptical = true;
                        break;
                }
            }

            CurrentThroughputRateUnit = isOptical ? BandwidthRateUnit.Gbps : BandwidthRateUnit.Mbps;
            CurrentBackToBackRateUnit = isOptical ? SuiConversionEthernet.RfcUnits.Gbps : SuiConversionEthernet.RfcUnits.Mbps;

            RaiseBackToBackRateUnitElementChanged();
            RaiseBackToBackRateUnitElementChanged();
        }
    }
}
