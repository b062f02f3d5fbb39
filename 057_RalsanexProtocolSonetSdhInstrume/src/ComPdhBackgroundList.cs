namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E01F827D-B19E-537B-8870-D8E5A3BDA76F"), CoClass(typeof(ComPdhBackgroundListClass))]
    public interface ComPdhBackgroundList : IPdhBackgroundList
    {
    }
}
