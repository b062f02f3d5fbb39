namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Port topology of the test.
    /// </summary>
    [Guid("03BF9912-A7B1-55F3-B96F-2A9E1D013D0B")]
    public enum ETopologyConfiguration
    {
        eTpCfgDirect,
        eTpCfgFixedAttenuator,
        eTpCfgActiveOE,
        eTpCfgDynamicAttenuator,
        eTpCfgOEInlineFatAttenuator,
        eTpCfgOESkewReferenceControl,
        eTpCfgSinglePort,
        eTpCfgDecouple,
        eTpCfgSingleThrough,
        eTpCfgDualRx,
    }
}
