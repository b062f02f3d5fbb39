using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Transmit-side AUI lane controller. Its injection members carry a Tx suffix, unlike the
    /// receive controller, so shared code cannot use one property name for both directions.
    /// </summary>
    public interface ITAAuiLaneControllerTx : IBrowser
    {
        // \brief Object Id for Pre Emphasis Configuration database object.
        // It will be a new element of the interface setup list removed from the interface connector \since 7.0
        //
        IDbObjectID PreEmphasisConfigurationID { get; }

        // \brief Object Id for Frequency Injection Tx database object
        //
        IDbObjectID FrequencyInjectionTxID { get; }

        // \brief Object Id for Frequency Statistic database object
        //
        IDbObjectID FrequencyStatisticID { get; }

        // \brief
        // This interface provides the means to control the configuration of Pre Emphasis
        // related features.
        // It is further intended to be used to configure other afore mentioned injection features.
        // It is a new element of the interface setup list \since 7.0
        //
        IDbAuiLaneControllerPreEmphasisConfigurationTxCtrl PreEmphasisConfigurationOperation { get; }

        // \brief
        // This interface provides the means to inject contents into AUI lane
        // transmit controllers \since 7.0
        //
        IDbAuiLaneControllerFrequencyInjectionTxCtrl FrequencyInjectionTxOperation { get; }
    }
}
