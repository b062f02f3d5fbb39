namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Minimum, maximum, average and current value of a measured quantity.
    /// </summary>
    [ComImport, Guid("381BFE2A-713F-5C2E-906C-DDA04257044E"), TypeLibType((short)4160)]
    public interface IDataHistory
    {
        [DispId(1)]
        double Minimum { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        double Maximum { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        double Average { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        double Current { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
    }
}
