namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9B843001-93E1-539C-9179-49A1A8CD9C76"), CoClass(typeof(ComGfpStatisticTxClass))]
    public interface ComGfpStatisticTx : IGfpStatisticTx, IGfpStatisticTxEvents_Event
    {
    }
}
