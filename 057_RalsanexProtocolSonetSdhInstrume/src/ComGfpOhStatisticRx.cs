namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DEC71606-5798-5C21-8EFE-4D29D16346D5"), CoClass(typeof(ComGfpOhStatisticRxClass))]
    public interface ComGfpOhStatisticRx : IGfpOhStatisticRx, IGfpOhStatisticRxEvents_Event
    {
    }
}
