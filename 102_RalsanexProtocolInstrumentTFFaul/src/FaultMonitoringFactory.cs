/*
 * Creates TAFaultMonitoring test applications from a work context and a test application context
 * ID, handing them out only through the ITAFaultMonitoring interface.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes;
using Ralsanex.Protocol.Instrument.TFFaultMonitoring;

namespace Ralsanex.Protocol.Instrument.TFFaultMonitoring
{
	[CoverageExclude]
	public class FaultMonitoringFactory : IFaultMonitoringFactory
	{
		#region IFaultMonitoringFactory Members

		ITAFaultMonitoring IFaultMonitoringFactory.CreateTAFaultMonitoring(IWorkContext workContext, IDbObjectID testAppContext)
		{
			return new TAFaultMonitoring(workContext, testAppContext);
		}

		#endregion
	}
}
