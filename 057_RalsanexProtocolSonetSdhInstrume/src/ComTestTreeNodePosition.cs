namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("6A7E26E6-BA9A-590A-AF0A-0E53B4A533A7"), CoClass(typeof(ComTestTreeNodePositionClass))]
    public interface ComTestTreeNodePosition : ITestTreeNodePosition
    {
    }
}
