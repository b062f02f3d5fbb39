namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ConfigurableLaserWavelengthList.
    /// </summary>
    [ComImport, Guid("55ABD859-7567-4A21-9BB0-CF75041D5333"), CoClass(typeof(ComConfigurableLaserWavelengthListClass))]
    public interface ComConfigurableLaserWavelengthList : IConfigurableLaserWavelengthList
    {
    }
}
