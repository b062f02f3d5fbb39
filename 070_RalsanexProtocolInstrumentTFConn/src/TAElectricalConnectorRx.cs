/*
 * Sets up the receive-side electrical connector test application, named main or auxiliary
 * depending on the constructor argument. It derives three database object IDs, for configuration,
 * statistics and signal auto-detect statistics. It registers a binary and text formatter pair for
 * each ID and gives each one a category that includes it in save/load and reporting. Last, it
 * wraps a configuration controller, built on the service's IDbCommander, in a proxy, and exposes
 * that proxy together with the IDs.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	public class TAElectricalConnectorRx : TestApplication, ITAElectricalConnectorRx
	{
		/// <summary>
		/// TAConnectorContainer looks up the two Rx instances by these names.
		/// </summary>
		public static string MainName = "TA_ElectricalRx_1";
		public static string AuxiliaryName = "TA_ElectricalRx_2";

		readonly IDbElecConnConfigurationRxCtrl m_ctrlConfiguration;

		/// <summary>
		/// These short keys become full object IDs only through CreateObjectIDFor, which is called
		/// in the constructor.
		/// </summary>
		private const string ElecConnConfigurationRxID = "Configuration";
		private const string ElecConnStatisticRxID = "Statistic";
		private const string SignalAutoDetectStatisticRxID = "SignalAutoDetectStatistic";

		readonly IDbObjectID m_configurationID;
		readonly IDbObjectID m_statisticID;
		readonly IDbObjectID m_signalAutoDetectStatisticRxID;

		/// <summary>
		/// Any rxApplicationType other than Main gets AuxiliaryName.
		/// </summary>
		public TAElectricalConnectorRx(IWorkContext workContext, IDbObjectID testAppContext, RxApplicationType rxApplicationType)
			: base(workContext, testAppContext, (rxApplicationType == RxApplicationType.Main) ? MainName : AuxiliaryName, TransmissionDirection.Rx)
		{
			// The commander comes from the work context, and only the configuration controller
			// below uses it.
			IDbCommander commander = WorkContext.Services.GetService<IDbCommander>();

			m_configurationID = CreateObjectIDFor(ElecConnConfigurationRxID);
			m_statisticID = CreateObjectIDFor(ElecConnStatisticRxID);
			m_signalAutoDetectStatisticRxID = CreateObjectIDFor(SignalAutoDetectStatisticRxID);


			// One binary and one text primitive factory are shared by all three formatters.
			var primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
			var primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

			RegisterObjectAttributes(
				new DbObjectAttributes(m_configurationID,
			    new DbObjectFormatterPair(
					new DbElecConnConfigurationRxBinaryFormatter(primitiveBinaryFormatterFactory, m_configurationID),
					new DbElecConnConfigurationRxTextFormatter(primitiveTextFormatterFactory))));
			
			RegisterObjectAttributes(
				new DbObjectAttributes(m_statisticID,
				new DbObjectFormatterPair(
					new DbElecConnStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_statisticID),
					new DbElecConnStatisticRxTextFormatter(primitiveTextFormatterFactory))));

			RegisterObjectAttributes(
				new DbObjectAttributes(m_signalAutoDetectStatisticRxID,
				new DbObjectFormatterPair(
					new DbElecConnSignalAutoDetectStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_signalAutoDetectStatisticRxID),
					new DbElecConnSignalAutoDetectStatisticRxTextFormatter(primitiveTextFormatterFactory))));


			// Configuration is typed as Config, while both statistics objects are typed as Stats,
			// and all three are included in save/load and reporting.
			SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));
			SetObjectCategory(m_statisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
			SetObjectCategory(m_signalAutoDetectStatisticRxID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));

			// The controller is given the configuration ID, so it works on that object only.
			var dbStateMachineCtrl = new DbElecConnConfigurationRxCtrl(commander, m_configurationID);
			// Callers reach the controller only through this proxy, which is returned by
			// ConfigurationOperation.
			m_ctrlConfiguration = CreateProxy<IDbElecConnConfigurationRxCtrl>(dbStateMachineCtrl);
		}

		public IDbObjectID ConfigurationID
		{
			get { return m_configurationID; }
		}
		public IDbObjectID StatisticID
		{
			get { return m_statisticID; }
		}
		public IDbObjectID SignalAutoDetectStatisticID
		{
			get { return m_signalAutoDetectStatisticRxID; }
		}
		public IDbElecConnConfigurationRxCtrl ConfigurationOperation
		{
			get { return m_ctrlConfiguration; }
		}
	}
}
