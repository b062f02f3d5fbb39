// Stand-in for the 8500G2axs protocol instrument (the Ethernet instrument of 065's Instrument850), a native COM server
// (a device) that is not in the tree. It runs in demo mode only: initialized with "/DEMO" it goes through
// initialization to Ready and reports each state; it serializes its objects' values as the configuration the client
// saves and restores (SerializeToDataModel / RestoreFromDataModel, Configuration.cs) and puts them back to their
// defaults on a factory reset (a test application's reset methods its own, Configuration.cs); it keeps its configuration
// from one start to the next in the file INSTRUMENT_8500G2AXS_CONFIGURATION names; suspend and resume change its
// state. A module address (Initialize with card, link, unit and slot) finds no hardware here: the instrument ends
// defective. Its objects (the test's configurations, statistics and commands) are in Objects.cs; in demo mode it joins
// the subnet of the demo modules on this machine (Remote.cs).
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Instrument.Interop;

namespace Instrument8500G2axs
{
    [ComVisible(true)]
    public class Instrument : IInstrument8500G2axs, IBaseProtocolInstrument, IInstrument, IInitializeInstrument, IInitializeInstrumentLocation,
        IInstrumentEvents_Event, IProtocolInstrumentEvents_Event
    {
        private readonly object m_lock = new object();
        private EInstrumentState m_state = EInstrumentState.Uninitialized;
        private int m_criticalOperations;
        private readonly Objects m_objects = new Objects();

        public event IInstrumentEvents_EvStateChangedEventHandler EvStateChanged;
        public event IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler NotifyFwUpdateProgress;
        public event IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler NotifyPwUpUpdateProgress;
        public event IProtocolInstrumentEvents_NotifyResumeUpdateProgressEventHandler NotifyResumeUpdateProgress;

        public EInstrumentState InstrumentState
        {
            get { lock (m_lock) return m_state; }
        }

        public EInstrumentLastError InstrumentLastError
        {
            get { return EInstrumentLastError.NoError; }
        }

        /// <summary>The critical operations started and not yet stopped.</summary>
        public int CriticalOperations
        {
            get { lock (m_lock) return m_criticalOperations; }
        }

        public void Initialize(string bstrInstrumentName, string SpecificParams)
        {
            if ((SpecificParams ?? string.Empty).IndexOf("/DEMO", StringComparison.OrdinalIgnoreCase) < 0)
            {
                Trace.WriteLine(string.Format("Instrument 8500G2axs stand-in: {0} {1} is not a demo, no module here", bstrInstrumentName, SpecificParams));
                SetState(EInstrumentState.Defective);
                return;
            }
            SetState(EInstrumentState.InitializeInProgress);
            m_objects.JoinSubnet();
            SetState(EInstrumentState.Ready);
        }

        public void Initialize(short Card, short Link, short Unit, short Slot, string ClsidModuleController, string SpecificParams)
        {
            Trace.WriteLine(string.Format("Instrument 8500G2axs stand-in: no module at {0}.{1}.{2}.{3}", Card, Link, Unit, Slot));
            SetState(EInstrumentState.Defective);
        }

        private void SetState(EInstrumentState state)
        {
            lock (m_lock) m_state = state;
            IInstrumentEvents_EvStateChangedEventHandler handler = EvStateChanged;
            if (handler != null)
                handler(state);
        }

        public object GetInterfaceInstance(string interfaceKey)
        {
            return m_objects.Get(interfaceKey);
        }

        public void StartCriticalOperation()
        {
            lock (m_lock) m_criticalOperations++;
        }

        public void StopCriticalOperation()
        {
            lock (m_lock) if (m_criticalOperations > 0) m_criticalOperations--;
        }

        public ComDatapathKeyList GetDatapathsForType(Guid guid)
        {
            return m_objects.GetDatapathsForType(guid);
        }

        public void ResetToFactoryDefaults()
        {
            ResetToFactoryDefaultsWithoutRestart();
            SetState(EInstrumentState.InitializeInProgress);
            SetState(EInstrumentState.Ready);
        }

        public void ResetToFactoryDefaultsWithoutRestart()
        {
            m_objects.Reset();
        }

        public byte[] SerializeToDataModel()
        {
            return m_objects.Serialize();
        }

        public void RestoreFromDataModel(byte[] savedTest)
        {
            m_objects.Restore(savedTest);
        }

        public void RollBackTestConfiguration(short testNumber)
        {
        }

        public void Suspend()
        {
            SetState(EInstrumentState.Busy);
        }

        public void Resume()
        {
            IProtocolInstrumentEvents_NotifyResumeUpdateProgressEventHandler handler = NotifyResumeUpdateProgress;
            if (handler != null)
                handler(100, EResumeOperationState.ResumeOperationCompleted);
            SetState(EInstrumentState.Ready);
        }

        public void SuspendPower(bool criticalPower)
        {
            Suspend();
        }

        public void KeepPowerUpFileOnExit(bool exitFromCriticalPower)
        {
        }

        public void FastShutdown()
        {
            SetState(EInstrumentState.Uninitialized);
        }
    }
}
