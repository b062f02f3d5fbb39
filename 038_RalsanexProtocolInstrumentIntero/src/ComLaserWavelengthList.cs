namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of LaserWavelengthList.
    /// </summary>
    [ComImport, Guid("71A91734-D122-4FA7-A66D-89488E286959"), CoClass(typeof(ComLaserWavelengthListClass))]
    public interface ComLaserWavelengthList : ILaserWavelengthList
    {
    }
}
