using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //        This interface provides the means to configure and get information about an
    //		  Optical Connector Test Application
    //

    public interface ITAOpticalConnectorTx : IBrowser
    {
        // \brief Object Id for Configuration database object

        IDbObjectID ConfigurationID { get; }

        // \brief Object Id for Injection database object

        IDbObjectID InjectionID { get; }

        // \brief Object Id for Statistic database object

        IDbObjectID StatisticID { get; }

        // \brief Object Id for Module Statistic database object

        IDbObjectID ModuleStatisticID { get; }

        // \brief
        // This interface provides the means to configure the Optical Connector, e.g. the PRBS type or the Bit rate.
        // It is further intended to be used to configure other connector specific features.
        //
        IDbOpConnConfigurationTxCtrl ConfigurationOperation { get; }

        // \brief
        // This interface provides the means to configure the injection features like forcing error and alarms.
        // It is further intended to be used to configure other injection specific features.
        //
        IDbOpConnInjectionCtrl InjectionOperation { get; }
    }
}
