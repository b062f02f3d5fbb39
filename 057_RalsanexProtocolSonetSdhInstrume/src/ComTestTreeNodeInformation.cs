namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4056AD07-BD1C-5F7A-A875-83134F3E84E0"), CoClass(typeof(ComTestTreeNodeInformationClass))]
    public interface ComTestTreeNodeInformation : ITestTreeNodeInformation
    {
    }
}
