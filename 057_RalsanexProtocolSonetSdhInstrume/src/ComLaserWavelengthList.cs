namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("67D66102-0304-5D04-9C38-E6F86CA5E9F4"), CoClass(typeof(ComLaserWavelengthListClass))]
    public interface ComLaserWavelengthList : ILaserWavelengthList
    {
    }
}
