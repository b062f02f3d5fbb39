namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("AB35A5EB-2FF8-5C42-B0E2-4F050AA367DA"), CoClass(typeof(ComE3ConfigurationTxClass))]
    public interface ComE3ConfigurationTx : IE3ConfigurationTx
    {
    }
}
