namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2DF063E0-F28B-5EDE-9609-034CBFCC12A1"), CoClass(typeof(ComPatternListClass))]
    public interface ComPatternList : IPatternList
    {
    }
}
