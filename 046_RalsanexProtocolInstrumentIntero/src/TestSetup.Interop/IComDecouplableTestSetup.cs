namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Test setup whose directions can be decoupled; sets the copy direction when they are coupled again.
    /// </summary>
    [ComImport, Guid("6ED56D4F-0A2C-59E2-8ADF-3F384D2828B1")]
    public interface IComDecouplableTestSetup
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDecoupleToCoupleDirection([In] EDirectionConfiguration direction);
    }
}
