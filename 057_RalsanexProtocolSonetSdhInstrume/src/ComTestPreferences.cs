namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("48E58E37-0E0A-59CC-8A02-47CDA2CEE60C"), CoClass(typeof(ComTestPreferencesClass))]
    public interface ComTestPreferences : ITestPreferences, ITestPreferencesEvents_Event
    {
    }
}
