// Stand-in for the 8100 SONET/SDH instrument (the COM server behind 235's Instrument), a native COM server (a device)
// that is not in the tree. It runs the demo unit only: initialized by name with "/DEMO" it goes through
// initialization to Ready and reports each state change. A unit located by card, link, unit and slot, or named
// without "/DEMO", finds no hardware here: the instrument ends defective. Of the instrument's objects it serves the
// test injection (TestInjection); GetInterfaceInstance answers null for any other path.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Instrument8100
{
    [ComVisible(true)]
    public class Instrument : IInstrument8100, IInstrument, IInitializeInstrument, IInitializeInstrumentLocation, IInstrumentEvents_Event,
        IInstrument8100Events_Event
    {
        /// <summary>The path of the test's injection object.</summary>
        public const string TestInjectionPath = "/Instrument8100/Test[@id='1']/Injection";

        private readonly object m_lock = new object();
        private readonly TestInjection m_testInjection = new TestInjection();
        private EInstrumentState m_state = EInstrumentState.Uninitialized;
        private IInstrumentEvents_EvStateChangedEventHandler m_evStateChanged;
        private IInstrumentEvents_EvStateDescriptionChangedEventHandler m_evStateDescriptionChanged;

        public event IInstrument8100Events_NotifyPwUpUpdateProgressEventHandler NotifyPwUpUpdateProgress;
        public event IInstrument8100Events_NotifyFwUpdateProgressEventHandler NotifyFwUpdateProgress;

        public EInstrumentState InstrumentState
        {
            get { lock (m_lock) return m_state; }
        }

        public void Initialize(string bstrInstrumentName, string SpecificParams)
        {
            if ((SpecificParams ?? string.Empty).IndexOf("/DEMO", StringComparison.OrdinalIgnoreCase) < 0)
            {
                Trace.WriteLine(string.Format("Instrument 8100 stand-in: {0} {1} is not a demo, no module here", bstrInstrumentName, SpecificParams));
                SetState(EInstrumentState.Defective);
                return;
            }
            SetState(EInstrumentState.InitializeInProgress);
            SetState(EInstrumentState.Ready);
        }

        public void Initialize(short Card, short Link, short Unit, short Slot, string ClsidModuleController, string SpecificParams)
        {
            Trace.WriteLine(string.Format("Instrument 8100 stand-in: no module at {0}.{1}.{2}.{3}", Card, Link, Unit, Slot));
            SetState(EInstrumentState.Defective);
        }

        public object GetInterfaceInstance(string interfaceKey)
        {
            lock (m_lock)
            {
                return (m_state == EInstrumentState.Ready && interfaceKey == TestInjectionPath) ? m_testInjection : null;
            }
        }

        public void RestoreDefaultConfig()
        {
        }

        public void add_EvStateChanged(IInstrumentEvents_EvStateChangedEventHandler handler)
        {
            lock (m_lock) m_evStateChanged += handler;
        }

        public void remove_EvStateChanged(IInstrumentEvents_EvStateChangedEventHandler handler)
        {
            lock (m_lock) m_evStateChanged -= handler;
        }

        public void add_EvStateDescriptionChanged(IInstrumentEvents_EvStateDescriptionChangedEventHandler handler)
        {
            lock (m_lock) m_evStateDescriptionChanged += handler;
        }

        public void remove_EvStateDescriptionChanged(IInstrumentEvents_EvStateDescriptionChangedEventHandler handler)
        {
            lock (m_lock) m_evStateDescriptionChanged -= handler;
        }

        private void SetState(EInstrumentState state)
        {
            IInstrumentEvents_EvStateChangedEventHandler handler;
            lock (m_lock)
            {
                m_state = state;
                handler = m_evStateChanged;
            }
            if (handler != null)
            {
                handler(state);
            }
        }
    }
}
