namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("10CB4AF1-6B01-59E2-9D12-2D5464A42476"), CoClass(typeof(ComSynchStatusMessageListClass))]
    public interface ComSynchStatusMessageList : ISynchStatusMessageList
    {
    }
}
