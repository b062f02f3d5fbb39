namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestTreeChildNodeAvailabilityList.
    /// </summary>
    [ComImport, Guid("FF55144E-4942-4360-81A8-2B4495D5071C"), CoClass(typeof(ComTestTreeChildNodeAvailabilityListClass))]
    public interface ComTestTreeChildNodeAvailabilityList : ITestTreeChildNodeAvailabilityList
    {
    }
}
