namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// One bandwidth expressed in bits, frames, inter-frame gap and percent of the line rate.
    /// </summary>
    [ComImport, Guid("8CE00380-D300-505B-BDC8-CE234F044CBA"), TypeLibType((short)4160)]
    public interface IBandwidthRate
    {
        [DispId(1)]
        double Bps { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        double Fps { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        double Ifg { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        double Percent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
    }
}
