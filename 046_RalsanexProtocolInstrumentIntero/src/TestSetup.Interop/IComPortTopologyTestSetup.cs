namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Test setup of the port topology.
    /// </summary>
    [ComImport, Guid("C31026E9-A453-53C0-8352-A045CB51E03C")]
    public interface IComPortTopologyTestSetup
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTopology([In] ETopologyConfiguration topology);
    }
}
