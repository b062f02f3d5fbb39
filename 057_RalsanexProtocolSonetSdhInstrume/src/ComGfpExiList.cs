namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("15172ACA-CB83-5512-BE6E-976B27835C94"), CoClass(typeof(ComGfpExiListClass))]
    public interface ComGfpExiList : IGfpExiList
    {
    }
}
