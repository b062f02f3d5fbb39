namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Console.
    /// </summary>
    [ComImport, Guid("0026E0AC-4CEE-45D5-ABEA-2E1E8C27B1FC"), CoClass(typeof(ComConsoleClass))]
    public interface ComConsole : IConsole, IConsoleEvents_Event
    {
    }
}
