/*
 * Holds four model IDs, a near-end and a far-end receive statistic for each of two ports, and
 * exposes them read-only through the dual-port provider interface. The constructor sets them and
 * nothing else in the class changes them afterwards.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
	public class DualPortEpmsModelProvider : IDualPortEpmsAppControlModelProvider
	{
		/// <summary>
		/// Each argument goes to the property with the same port and end, with the word order
		/// swapped. No argument is checked, so a null ID is stored and returned as is.
		/// </summary>
		public DualPortEpmsModelProvider(IModelID epmsStatisticRxPort1NearEndID, IModelID epmsStatisticRxPort1FarEndID,
		                                 IModelID epmsStatisticRxPort2NearEndID, IModelID epmsStatisticRxPort2FarEndID)
		{
			EpmsStatisticRxNearEndPort1ID = epmsStatisticRxPort1NearEndID;
			EpmsStatisticRxFarEndPort1ID = epmsStatisticRxPort1FarEndID;
			EpmsStatisticRxNearEndPort2ID = epmsStatisticRxPort2NearEndID;
			EpmsStatisticRxFarEndPort2ID = epmsStatisticRxPort2FarEndID;
		}

		#region IDualPortEpmsAppControlModelProvider Members

		public IModelID EpmsStatisticRxNearEndPort1ID { get; private set; }

		public IModelID EpmsStatisticRxFarEndPort1ID { get; private set; }

		public IModelID EpmsStatisticRxNearEndPort2ID { get; private set; }

		public IModelID EpmsStatisticRxFarEndPort2ID { get; private set; }

		#endregion
	}
}
