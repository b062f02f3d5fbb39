using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Receive-side AUI lane controller. The ID properties name the database objects, while the
    /// operation properties are the write-side controls that go with them; the statistic has an ID
    /// but no operation.
    /// </summary>
    public interface ITAAuiLaneControllerRx : IBrowser
    {
        // \brief Object Id for Pre Emphasis Configuration database object.
        // It will be a new element of the interface setup list removed from the interface connector \since 7.0
        //
        IDbObjectID PreEmphasisConfigurationID { get; }

        // \brief Object Id for Frequency Injection database object
        //
        IDbObjectID FrequencyInjectionID { get; }

        // \brief Object Id for Frequency Statistic database object
        //
        IDbObjectID FrequencyStatisticID { get; }

        // \brief
        // This interface provides the means to control the pre emphasis
        // related features.
        // It is further intended to be used to configure other afore mentioned injection features.
        // It is a new element of the interface setup list \since 7.0
        //
        IDbAuiLaneControllerPreEmphasisConfigurationRxCtrl PreEmphasisConfigurationOperation { get; }

        // \brief
        // This interface provides the means to inject contents into AUI lane
        // receive controllers \since 7.0
        //
        IDbAuiLaneControllerFrequencyInjectionRxCtrl FrequencyInjectionOperation { get; }
    }
}
