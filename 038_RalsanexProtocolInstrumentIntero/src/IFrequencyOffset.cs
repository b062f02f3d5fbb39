namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Frequency offset in bits per second and in parts per million.
    /// </summary>
    [ComImport, Guid("7C1652E4-778C-55B6-A9FE-4D1A7B18F0E4"), TypeLibType((short)4160)]
    public interface IFrequencyOffset
    {
        [DispId(1)]
        double Bps { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        double Ppm { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
    }
}
