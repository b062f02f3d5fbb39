namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of StreamControllerInjection.
    /// </summary>
    [ComImport, Guid("22E54CFB-A09E-444F-ACB9-66F0163359C8"), CoClass(typeof(ComStreamControllerInjectionClass))]
    public interface ComStreamControllerInjection : IStreamControllerInjection, IStreamControllerInjectionEvents_Event
    {
    }
}
