namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9EDE3C94-3E48-5922-87A1-EC5CD551C91B"), CoClass(typeof(ComGfpCdfUpiListClass))]
    public interface ComGfpCdfUpiList : IGfpCdfUpiList
    {
    }
}
