using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Receive-side single AUI lane: exposes a frequency statistic and pre-emphasis configuration,
    /// but no frequency injection, which only the lane controller offers.
    /// </summary>
    public interface ITAAuiLaneRx : IBrowser
    {
        // \brief
        // Object ID for the Frequency Statistic database object.
        //
        IDbObjectID FrequencyStatisticID { get; }

        // \brief
        // Object ID for the Pre Emphasis Configuration database object.
        // It will be a new element of the interface setup list \since 7.0
        //
        IDbObjectID PreEmphasisConfigurationID { get; }

        // \brief
        // This interface provides the means to control the pre emphasis
        // related features.
        // It is further intended to be used to configure other afore mentioned injection features.
        // It is a new element of the interface setup list \since 7.0
        //
        IDbAuiLanePreEmphasisConfigurationRxCtrl PreEmphasisConfigurationOperation { get; }
    }
}
