namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Test setup of the application the instrument runs.
    /// </summary>
    [ComImport, Guid("541E7025-593E-5262-8CAC-FE2419B52869")]
    public interface IComApplicationTestSetup
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetApplicationType([In] EApplicationConfiguration applicationType);
    }
}
