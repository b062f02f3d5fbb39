namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544FrameLossStepRatesList.
    /// </summary>
    [ComImport, Guid("B434DC67-F928-4F83-B741-DA7E7A2719BE"), CoClass(typeof(ComRFC2544FrameLossStepRatesListClass))]
    public interface ComRFC2544FrameLossStepRatesList : IRFC2544FrameLossStepRatesList
    {
    }
}
