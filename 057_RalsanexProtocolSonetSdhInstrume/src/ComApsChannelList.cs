namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D7B6AB80-EE1A-409E-91A1-BC13E46CCEE1"), CoClass(typeof(ComApsChannelListClass))]
    public interface ComApsChannelList : IApsChannelList
    {
    }
}
