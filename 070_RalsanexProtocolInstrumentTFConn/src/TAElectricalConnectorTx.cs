/*
 * Sets up the transmit-side electrical connector test application under one fixed name. It derives
 * IDs for configuration, injection and statistics objects. It registers a binary and text
 * formatter pair for each ID and gives each one a category (Config, Inject or Stats), all included
 * in save/load and reporting. Two controllers, one for configuration and one for injection, are
 * built on the service's IDbCommander, wrapped in proxies, and exposed through properties beside
 * the raw IDs.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	public class TAElectricalConnectorTx : TestApplication, ITAElectricalConnectorTx
	{
		/// <summary>
		/// TAConnectorContainer fetches the single Tx instance by this name.
		/// </summary>
		public static string Name = "TA_ElectricalTx_1";
		/// <summary>
		/// These keys become full object IDs only through CreateObjectIDFor.
		/// </summary>
		private const string ElecConnConfigurationTxID = "Configuration";
		private const string ElecConnStatisticTxID = "Statistic";
		private const string ElecConnInjectionTxID = "Injection";

		readonly IDbObjectID m_configurationID;
		readonly IDbObjectID m_injectionID;
		readonly IDbObjectID m_statisticID;
		readonly IDbElecConnInjectionCtrl m_ctrlInjection;
		readonly IDbElecConnConfigurationTxCtrl m_ctrlConfiguration;

		public TAElectricalConnectorTx(IWorkContext workContext, IDbObjectID testAppContext)
			: base(workContext, testAppContext, Name, TransmissionDirection.Tx)
		{
			// The commander is shared by the configuration controller and the injection
			// controller.
			IDbCommander commander = WorkContext.Services.GetService<IDbCommander>();

			m_configurationID = CreateObjectIDFor(ElecConnConfigurationTxID);
			m_injectionID = CreateObjectIDFor(ElecConnInjectionTxID);
			m_statisticID = CreateObjectIDFor(ElecConnStatisticTxID);

			// One primitive factory of each kind serves all three formatters.
			var primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
			var primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

			RegisterObjectAttributes(
				new DbObjectAttributes(m_configurationID,
				new DbObjectFormatterPair(
					new DbElecConnConfigurationTxBinaryFormatter(primitiveBinaryFormatterFactory, m_configurationID),
					new DbElecConnConfigurationTxTextFormatter(primitiveTextFormatterFactory))));
			RegisterObjectAttributes(
				new DbObjectAttributes(m_injectionID,
				new DbObjectFormatterPair(
					new DbElecConnInjectionBinaryFormatter(primitiveBinaryFormatterFactory, m_injectionID),
					new DbElecConnInjectionTextFormatter(primitiveTextFormatterFactory))));
			RegisterObjectAttributes(
				new DbObjectAttributes(m_statisticID,
				new DbObjectFormatterPair(
					new DbElecConnStatisticTxBinaryFormatter(primitiveBinaryFormatterFactory, m_statisticID),
					new DbElecConnStatisticTxTextFormatter(primitiveTextFormatterFactory))));

			SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));
			// Injection has its own category, unlike configuration and statistics.
			SetObjectCategory(m_injectionID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Include, ReportingCapability.Include));
			SetObjectCategory(m_statisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));


			// The configuration controller is bound to the configuration ID and is reached through
			// ConfigurationOperation.
			var dbStateMachineCtrl = new DbElecConnConfigurationTxCtrl(commander, m_configurationID);
			m_ctrlConfiguration = CreateProxy<IDbElecConnConfigurationTxCtrl>(dbStateMachineCtrl);

			// The injection controller is bound to the injection ID, and statistics get no
			// controller.
			var dbElecConnInjectionCtrl = new DbElecConnInjectionCtrl(commander, m_injectionID);
			m_ctrlInjection = CreateProxy<IDbElecConnInjectionCtrl>(dbElecConnInjectionCtrl);

		}


		/// <summary>
		/// The ID properties hand out the IDs derived in the constructor, which never change after
		/// construction.
		/// </summary>
		public IDbObjectID ConfigurationID
		{
			get { return m_configurationID; }
		}
		public IDbObjectID StatisticID
		{
			get { return m_statisticID; }
		}
		public IDbObjectID InjectionID
		{
			get { return m_injectionID; }
		}
		public IDbElecConnConfigurationTxCtrl ConfigurationOperation
		{
			get { return m_ctrlConfiguration; }
		}
		public IDbElecConnInjectionCtrl InjectionOperation
		{
			get { return m_ctrlInjection; }
		}
	}
}
