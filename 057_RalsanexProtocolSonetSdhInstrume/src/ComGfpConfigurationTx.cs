namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("A4CCFAED-8B9C-54E5-81F3-C33EFB27DF7A"), CoClass(typeof(ComGfpConfigurationTxClass))]
    public interface ComGfpConfigurationTx : IGfpConfigurationTx, IGfpConfigurationTxEvents_Event
    {
    }
}
