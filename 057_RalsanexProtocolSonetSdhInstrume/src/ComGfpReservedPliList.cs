namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("97F5F433-365B-5742-AE1E-33FD77C1FDE1"), CoClass(typeof(ComGfpReservedPliListClass))]
    public interface ComGfpReservedPliList : IGfpReservedPliList
    {
    }
}
