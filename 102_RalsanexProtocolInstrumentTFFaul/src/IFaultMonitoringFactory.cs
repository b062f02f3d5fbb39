using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes;

namespace Ralsanex.Protocol.Instrument.TFFaultMonitoring
{
	/// <summary>
	/// Builds the fault-monitoring test application for a given work context and test application
	/// context ID.
	/// </summary>
	public interface IFaultMonitoringFactory
	{
		ITAFaultMonitoring CreateTAFaultMonitoring(IWorkContext workContext, IDbObjectID testAppContext);
	}
}
