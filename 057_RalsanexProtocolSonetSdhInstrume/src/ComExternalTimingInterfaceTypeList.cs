namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("EE93F426-C619-5E0A-BE74-E4400C8396EE"), CoClass(typeof(ComExternalTimingInterfaceTypeListClass))]
    public interface ComExternalTimingInterfaceTypeList : IExternalTimingInterfaceTypeList
    {
    }
}
