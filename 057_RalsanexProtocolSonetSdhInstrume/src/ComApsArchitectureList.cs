namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C16D4078-BD21-4B8A-AF93-567763CC111B"), CoClass(typeof(ComApsArchitectureListClass))]
    public interface ComApsArchitectureList : IApsArchitectureList
    {
    }
}
