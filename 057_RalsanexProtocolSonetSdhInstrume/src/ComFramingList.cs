namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("75706B08-1815-5479-9D59-BC2526761379"), CoClass(typeof(ComFramingListClass))]
    public interface ComFramingList : IFramingList
    {
    }
}
