namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("ED2E20EE-DA42-49EE-9C53-141C7E8AEDFE"), CoClass(typeof(ComRegeneratorSectionStatisticRxClass))]
    public interface ComRegeneratorSectionStatisticRx : IRegeneratorSectionStatisticRx, IRegeneratorSectionStatisticRxEvents_Event
    {
    }
}
