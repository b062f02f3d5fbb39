using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Receive side has no injection object; the signal auto-detect statistic exists only on this
    /// side and has no matching operation.
    /// </summary>
    public interface ITAElectricalConnectorRx : IBrowser
    {

        // \brief Object Id for Configuration database object
        //
        IDbObjectID ConfigurationID { get; }

        // \brief Object Id for Statistic database object
        //
        IDbObjectID StatisticID { get; }

        // \brief Object Id for SignalAutoDetectStatistic database object
        //
        IDbObjectID SignalAutoDetectStatisticID { get; }

        // \brief
        // This interface provides the means to configure the Electrical Connector, e.g. the PRBS type or the Bit rate.
        // It is further intended to be used to configure other connector specific features.
        //
        IDbElecConnConfigurationRxCtrl ConfigurationOperation { get; }

    }
}
