namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DC9ACD28-F4F7-4516-A3BF-FA6008AFB49D"), CoClass(typeof(ComLopStatisticRxClass))]
    public interface ComLopStatisticRx : ILopStatisticRx, ILopStatisticRxEvents_Event
    {
    }
}
