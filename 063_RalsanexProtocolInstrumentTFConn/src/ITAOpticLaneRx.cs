using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	// \brief
	//        This interface provides the means to configure and get information about an
	//		  Optic Lane Receive Test Application
	//
	public interface ITAOpticLaneRx : IBrowser
	{

		// \brief Object Id for Laser Statistic database object
		IDbObjectID LaserStatisticID { get; }
	}
}
