namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4BCD8F8C-E054-5CD7-B74E-62DBCF47BE3A"), CoClass(typeof(ComHighOrderOhInjectionClass))]
    public interface ComHighOrderOhInjection : IHighOrderOhInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHighOrderOhInjectionEvents_Event
    {
    }
}
