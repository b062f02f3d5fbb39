namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B898CC34-AE66-5BE5-80F3-35E14418E750"), CoClass(typeof(ComTestTreeNodeConfigurationListClass))]
    public interface ComTestTreeNodeConfigurationList : ITestTreeNodeConfigurationList
    {
    }
}
