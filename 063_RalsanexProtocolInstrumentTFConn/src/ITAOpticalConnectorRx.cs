using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //        This interface provides the means to configure and get information about an
    //		  Optical Connector Test Application
    //
    public interface ITAOpticalConnectorRx : IBrowser
    {

        // \brief Object Id for Configuration database object
        IDbObjectID ConfigurationID { get; }

        // \brief Object Id for Statistic database object
        IDbObjectID StatisticID { get; }

        // \brief Object Id for Threshold Injection database object
        IDbObjectID ThresholdInjectionID { get; }

        // \brief Object Id for Threshold Statistic database object
        IDbObjectID ThresholdStatisticID { get; }

        // \brief
        // Operation object for configuring the Optical Connector, (e.g. Transceiver Mode: Lan/Wan)
        //
        IDbOpConnConfigurationRxCtrl ConfigurationOperation { get; }

        // \brief
        // Operation object for injection information (e.g. threshold injections)
        //
        IDbOpticalConnectorThresholdInjectionCtrl ThresholdInjectionOperation { get; }

    }
}
