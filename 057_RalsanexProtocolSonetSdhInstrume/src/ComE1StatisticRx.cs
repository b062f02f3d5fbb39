namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D2184E35-6D8E-52FE-ABE5-3B22DDB87C12"), CoClass(typeof(ComE1StatisticRxClass))]
    public interface ComE1StatisticRx : IE1StatisticRx, IE1StatisticRxEvents_Event
    {
    }
}
