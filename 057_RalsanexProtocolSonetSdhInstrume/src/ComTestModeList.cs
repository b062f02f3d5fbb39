namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D49BA6CE-F5A8-5639-8EB2-5A9A31D980A3"), CoClass(typeof(ComTestModeListClass))]
    public interface ComTestModeList : ITestModeList
    {
    }
}
