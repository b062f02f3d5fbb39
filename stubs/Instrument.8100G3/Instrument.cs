// Stand-in for the 8100G3 protocol instrument, a native COM server (a device) that is not in the tree. It runs
// in demo mode only: it takes the commands the framework sends, holds the database objects, starts and stops
// the test and counts its seconds (Database), and keeps the test manager's node tree (TestSetup). A module
// address (Initialize) finds no hardware here: the instrument ends in error.
using System;
using System.Diagnostics;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;

namespace Instrument8100G3
{
    public class Instrument : IComProtocolInstrument
    {
        private readonly TestSetup m_testSetup = new TestSetup();
        private readonly Database m_database;
        private readonly Console m_console = new Console();
        private EComInstrumentState m_state = EComInstrumentState.Initializing;

        /// <summary>The demo arguments given at initialization, e.g. "/DEMO880".</summary>
        public string DemoArguments { get; private set; }

        public Instrument()
        {
            m_database = new Database(m_testSetup);
        }

        public void Initialize(short sCard, short sLink, short sUnit, short sSlot, string szConfigurationFileLocation, string szParams, string szApplicationDataPath)
        {
            Trace.WriteLine(string.Format("Instrument 8100G3 stand-in: no module at {0}.{1}.{2}.{3}", sCard, sLink, sUnit, sSlot));
            m_state = EComInstrumentState.eError;
        }

        public void InitializeDemoMode(string szInstrumentName, string szConfigurationFileLocation, string szParams, string szApplicationDataPath)
        {
            DemoArguments = szParams;
            m_state = EComInstrumentState.Ready;
        }

        public EComInstrumentState GetInstrumentState()
        {
            return m_state;
        }

        public EComFirmwareUpdateState GetFirmwareUpdateState()
        {
            return EComFirmwareUpdateState.Ready;
        }

        public byte GetFirmwareUpdateProgress()
        {
            return 0;
        }

        public EComInstrumentLastError GetInstrumentLastError()
        {
            return default(EComInstrumentLastError);
        }

        public IComTestSetup GetTestSetup()
        {
            return m_testSetup;
        }

        public IComSerializedDbObjectProvider GetSerializedDbObjectProvider()
        {
            return m_database;
        }

        public IComDbCommander GetDbCommander()
        {
            return m_database;
        }

        public ComConsole GetConsole()
        {
            return m_console;
        }

        /// <summary>The stand-in exposes no other interface.</summary>
        public object GetInterfaceInstance(string interfaceKey)
        {
            return null;
        }

        public void Suspend(bool exitFromCriticalPower)
        {
            m_state = EComInstrumentState.eSuspended;
        }

        public void Resume()
        {
            m_state = EComInstrumentState.Ready;
        }
    }

    /// <summary>The instrument's debug console: its messages go to the trace.</summary>
    public class Console : ComConsole
    {
        private IComConsoleCommandReceiver m_receiver;

        public void SubscribeToConsole(IComConsoleCommandReceiver receiver)
        {
            m_receiver = receiver;
        }

        public void UnsubscribeFromConsole()
        {
            m_receiver = null;
        }

        public void SendConsoleMessage(string message, bool endOfLine)
        {
            if (endOfLine)
                Trace.WriteLine(message);
            else
                Trace.Write(message);
        }
    }

    /// <summary>Whether the database objects exchanged carry their data states.</summary>
    public class SerializationConfiguration : ComSerializationConfiguration
    {
        public bool IsStatesIncluded { get; set; }
    }
}
