namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of BaseObject2.
    /// </summary>
    [ComImport, Guid("B0F19EA9-CA1E-459F-9F5E-612E6A42D57C"), CoClass(typeof(ComBaseObject2Class))]
    public interface ComBaseObject2 : IBaseObject, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event
    {
    }
}
