/*
 * Sets up a transmit-direction test application that owns one statistic object and the watcher for
 * its high-temperature alarm. The constructor creates the statistic's object ID, registers its
 * binary and text formatters, and marks it as a statistics object that is included in save and
 * load but excluded from reporting. It then builds the detection controller for that ID. The start
 * and stop observation methods pass straight through to that controller.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes;
using Ralsanex.Protocol.Instrument.TFFaultMonitoring;

namespace Ralsanex.Protocol.Instrument.TFFaultMonitoring
{
	public class TAFaultMonitoring : TestApplication, ITAFaultMonitoring
	{
		public static string Name = "TA_FaultMonitoring";
		const string StatisticIDString = "Statistic";
		readonly IDbObjectID m_statisticID;

		readonly HighTemperatureAlarmDetectionCtrl m_highTemperatureAlarmDetectionCtrl;

		public TAFaultMonitoring(IWorkContext workContext, IDbObjectID testAppContext)
			: base(workContext, testAppContext, Name, TransmissionDirection.Tx)
		{
			// The same ID is given to the binary formatter, the category and the controller, so
			// all of them refer to one object.
			m_statisticID = CreateObjectIDFor(StatisticIDString);
			IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
			IPrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

			RegisterObjectAttributes(
				new DbObjectAttributes(m_statisticID, new DbObjectFormatterPair(
					new DbFaultMonitoringStatisticBinaryFormatter(primitiveBinaryFormatterFactory, m_statisticID),
					new DbFaultMonitoringStatisticTextFormatter(primitiveTextFormatterFactory)
					)));

			SetObjectCategory(m_statisticID, new ObjectCategoryContainer(
				DbObjectType.Stats,
				SaveAndLoadCapability.Include,
				ReportingCapability.Exclude));

			// Built last, after the statistic ID has its formatters and category registered.
			m_highTemperatureAlarmDetectionCtrl = new HighTemperatureAlarmDetectionCtrl(m_statisticID, WorkContext);
		}

		public void StartCppObjectObservation()
		{
			m_highTemperatureAlarmDetectionCtrl.StartCppObjectObservation();
		}

		public void StopCppObjectObservation()
		{
			m_highTemperatureAlarmDetectionCtrl.StopCppObjectObservation();
		}

		public IDbObjectID StatisticID
		{
			get { return m_statisticID; }
		}
	}
}
