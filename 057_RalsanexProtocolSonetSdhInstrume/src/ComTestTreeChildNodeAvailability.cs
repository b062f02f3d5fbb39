namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("66D71E02-9E17-5715-95B7-9A4ECA04208B"), CoClass(typeof(ComTestTreeChildNodeAvailabilityClass))]
    public interface ComTestTreeChildNodeAvailability : ITestTreeChildNodeAvailability
    {
    }
}
