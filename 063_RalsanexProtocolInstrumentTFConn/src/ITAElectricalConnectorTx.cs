using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	// \brief
	//        This interface provides the means to configure and get information about an
	//		  Electrical Connector Test Application
	//
	public interface ITAElectricalConnectorTx : IBrowser
    {

        // \brief Object Id for Configuration database object
        //
        IDbObjectID ConfigurationID { get; }

        // \brief Object Id for Injection database object
        //
        IDbObjectID InjectionID { get; }

        // \brief Object Id for Statistic database object
        //
        IDbObjectID StatisticID { get; }

        // \brief
        // This interface provides the means to configure the Electrical Connector, e.g. the PRBS type or the Bit rate.
        // It is further intended to be used to configure other connector specific features.
        //
        IDbElecConnConfigurationTxCtrl ConfigurationOperation { get; }

        // \brief
        // This interface provides the means to configure the injection features like forcing error and alarms.
        // It is further intended to be used to configure other injection specific features.
        //
        IDbElecConnInjectionCtrl InjectionOperation { get; }
	}
}
