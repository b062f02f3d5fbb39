namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch form of IBaseObject that the coclass interfaces of the pattern and PCS objects carry.
    /// </summary>
    [ComImport, Guid("D364BE75-98CC-51A5-A626-85500538644B"), TypeLibType((short)4160)]
    public interface _IBaseObject : IBaseObject
    {
    }
}
