namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D78D950C-F43C-50D3-8B96-6F51003694A7"), CoClass(typeof(ComErrorTypeListClass))]
    public interface ComErrorTypeList : IErrorTypeList
    {
    }
}
