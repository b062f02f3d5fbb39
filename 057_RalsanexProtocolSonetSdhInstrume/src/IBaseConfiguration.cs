namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>Base of the configuration objects.</summary>
    [ComImport, Guid("588AD492-1784-5DEF-898B-DDC3DE429095"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IBaseConfiguration : IBaseObject
    {
    }
}
