namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7246783D-689B-4438-8D84-D23839666758"), CoClass(typeof(ComSdtLayerListClass))]
    public interface ComSdtLayerList : ISdtLayerList
    {
    }
}
