namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices.CustomMarshalers;
    using System.Collections;
    using System.Runtime.InteropServices.CustomMarshalers;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2DF063E0-F28B-5EDE-9609-034CBFCC12A1"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IPatternList : System.Collections.IEnumerable
    {
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " + "CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" + "50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        int this[[System.Runtime.InteropServices.InAttribute()] int Index] { [System.Runtime.InteropServices.DispIdAttribute(0)] get; }
        int Count { [System.Runtime.InteropServices.DispIdAttribute(1)] get; }
    }
}
