namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C1AEC97C-F0E4-5E97-8045-E31B5F3866AF"), CoClass(typeof(ComSoftwareOptionListClass))]
    public interface ComSoftwareOptionList : ISoftwareOptionList
    {
    }
}
