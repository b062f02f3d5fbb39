namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Copy direction when decoupled directions are coupled again.
    /// </summary>
    [Guid("4B779781-6DE1-5366-A183-42D8DF8212FD")]
    public enum EDirectionConfiguration
    {
        eDirCfgCopyFromTestInstrumentToPart,
        eDirCfgCopyFromPartToTestInstrument,
    }
}
