namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("EB0E8D69-FEF0-5432-992F-64722144C269"), CoClass(typeof(ComBackplaneSynchronizationClockModeListClass))]
    public interface ComBackplaneSynchronizationClockModeList : IBackplaneSynchronizationClockModeList
    {
    }
}
