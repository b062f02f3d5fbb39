// Stand-in for the F200 applicative LED service, the COM server that lights the FTB-200v2's front-panel LEDs (a device,
// not in the tree). It keeps the state of each LED as the platform's Led sets it and prints each change, so that a run
// shows what the unit's LEDs would show. Its interface is the one 195's F200ApplicativeLed calls (same IID and members);
// the platform reaches it through the COM callable wrapper that the ole32 stand-in hands back.
using System;
using System.Runtime.InteropServices;

namespace F200LedService
{
    /// <summary>State of an F200 LED, as the service's interface passes it.</summary>
    [ComVisible(true)]
    public enum LedState
    {
        LedStateFail,
        LedStateWarning,
        LedStatePass,
        LedStateOff,
    }

    /// <summary>The F200 LED service's interface, in the order of its dispatch ids.</summary>
    [ComVisible(true), Guid("FFA7A24C-A866-4BFD-929B-885C206DCC31"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IF200ApplicativeLed
    {
        [DispId(1)]
        int Id { get; }

        [DispId(2)]
        LedState PassFailLed { get; set; }

        [DispId(3)]
        LedState HistoryLed { get; set; }

        [DispId(4)]
        LedState A1AlarmLed { get; set; }

        [DispId(5)]
        LedState A2RunningLed { get; set; }

        [DispId(6)]
        LedState A3InjectionLed { get; set; }
    }

    /// <summary>The service: every LED starts off; each change is kept and printed ("F200 LED PassFail: LedStatePass").</summary>
    [ComVisible(true), Guid("E99DEBAD-CA5D-4EC9-ACC5-E6E88A4F0318"), ClassInterface(ClassInterfaceType.None)]
    public class ApplicativeLedService : IF200ApplicativeLed
    {
        private static int instances;
        private readonly int id = System.Threading.Interlocked.Increment(ref instances);
        private LedState passFail = LedState.LedStateOff, history = LedState.LedStateOff, a1Alarm = LedState.LedStateOff,
            a2Running = LedState.LedStateOff, a3Injection = LedState.LedStateOff;

        public int Id => id;
        public LedState PassFailLed { get => passFail; set => Set(ref passFail, value, "PassFail"); }
        public LedState HistoryLed { get => history; set => Set(ref history, value, "History"); }
        public LedState A1AlarmLed { get => a1Alarm; set => Set(ref a1Alarm, value, "A1Alarm"); }
        public LedState A2RunningLed { get => a2Running; set => Set(ref a2Running, value, "A2Running"); }
        public LedState A3InjectionLed { get => a3Injection; set => Set(ref a3Injection, value, "A3Injection"); }

        private static void Set(ref LedState led, LedState value, string name)
        {
            led = value;
            Console.WriteLine("F200 LED {0}: {1}", name, value);
        }
    }
}
