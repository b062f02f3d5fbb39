using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Transmit-side single AUI lane: only pre-emphasis configuration is exposed here; frequency
    /// injection is handled at the lane controller level.
    /// </summary>
    public interface ITAAuiLaneTx : IBrowser
    {
        // \brief Object Id for Pre Emphasis Configuration database object.
        // It will be a new element of the interface setup list removed from the interface connector \since 7.0
        //
        IDbObjectID PreEmphasisConfigurationID { get; }

        // \brief
        // This interface provides the means to control the configuration of the pre emphasis
        // related features.
        // It is further intended to be used to configure other afore mentioned injection features.
        // It is a new element of the interface setup list \since 7.0
        //
        IDbAuiLanePreEmphasisConfigurationTxCtrl PreEmphasisConfigurationOperation { get; }

    }
}
