namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5815DFC6-7EA4-5F6F-A471-F5E231A442CE"), CoClass(typeof(ComGfpChannelCmfUpiListClass))]
    public interface ComGfpChannelCmfUpiList : IGfpChannelCmfUpiList
    {
    }
}
