namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C972DCF7-6B0F-57D3-BF18-C74DAD106BD4"), CoClass(typeof(ComTestTreeChildNodeAvailabilityListClass))]
    public interface ComTestTreeChildNodeAvailabilityList : ITestTreeChildNodeAvailabilityList
    {
    }
}
