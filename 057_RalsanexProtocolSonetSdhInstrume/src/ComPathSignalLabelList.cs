namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("AF66ABC3-2550-558A-8401-6319C52C0DB1"), CoClass(typeof(ComPathSignalLabelListClass))]
    public interface ComPathSignalLabelList : IPathSignalLabelList
    {
    }
}
