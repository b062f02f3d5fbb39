using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	// \brief
	//        This interface provides the means to configure and get information about an
	//		  Optic Lane Transmit Test Application
	//
	public interface ITAOpticLaneTx : IBrowser
    {
        // \brief Object Id for LaserInjection database object
        IDbObjectID LaserInjectionID { get; }

        // \brief Object Id for LaserStatistic database object
        IDbObjectID LaserStatisticID { get; }

        // \brief
        // This interface provides the means to inject contents into optic lane
        // transmit lasers \since 7.0
        //
        IDbOpticLaneLaserInjectionTxCtrl LaserInjectionOperation { get; }
	}
}
