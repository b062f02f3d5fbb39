/*
 * Receive-side external timing test application. The constructor builds a configuration ID and a
 * statistic ID and registers a binary and text formatter pair for each. It marks the configuration
 * as saved, loaded and reported, and the statistic as reported but left out of save and load. It
 * then exposes a proxied configuration controller. The whiteboard overrides share the
 * configuration with other applications: store puts the current configuration into slot 1 of a
 * container under ExternalTimingRxWhiteboardKey. Retrieve copies four fields from that slot into
 * this application's configuration and commits them through the object provider.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
	public class TAExternalTimingRx : TestApplication, ITAExternalTimingRx
	{
		public static string Name = "TA_ExternalTimingRx";

		private const string ConfigurationIDString = "Configuration";
		private const string StatisticIDString = "Statistic";

		private readonly IDbObjectID m_configurationID;
		private readonly IDbObjectID m_statisticID;
		private readonly IDbExternalTimingConfigurationRxCtrl m_ctrlConfiguration;

		public TAExternalTimingRx(IWorkContext workContext, IDbObjectID testAppContext) :
			base(workContext, testAppContext, Name, TransmissionDirection.Rx)
		{
			// The commander is used only to build the configuration controller at the end of the
			// constructor.
			var dbCommander = WorkContext.Services.GetService<IDbCommander>();

			m_configurationID = CreateObjectIDFor(ConfigurationIDString);
			m_statisticID = CreateObjectIDFor(StatisticIDString);

			// A single pair of primitive factories is shared by both formatter registrations.
			IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
			IPrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

			RegisterObjectAttributes(new DbObjectAttributes(
																m_configurationID,
																new DbObjectFormatterPair(
																	new DbExternalTimingConfigurationRxBinaryFormatter(primitiveBinaryFormatterFactory, m_configurationID),
																	new DbExternalTimingConfigurationRxTextFormatter(primitiveTextFormatterFactory))));

			RegisterObjectAttributes(new DbObjectAttributes(
																m_statisticID,
																new DbObjectFormatterPair(
																	new DbExternalTimingStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_statisticID),
																	new DbExternalTimingStatisticRxTextFormatter(primitiveTextFormatterFactory))));

			// Statistics are excluded from save and load, so only the configuration persists
			// through a saved setup.
			SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));	
			SetObjectCategory(m_statisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));	


			var storage = new DbExternalTimingConfigurationRxCtrl(dbCommander, m_configurationID);
			// Callers reach the storage controller only through this proxy, via
			// ConfigurationOperation.
			m_ctrlConfiguration = CreateProxy<IDbExternalTimingConfigurationRxCtrl>(storage);
		}

		public IDbObjectID ConfigurationID { get { return m_configurationID; } }
		public IDbObjectID StatisticID { get { return m_statisticID; } }

		public IDbExternalTimingConfigurationRxCtrl ConfigurationOperation { get { return m_ctrlConfiguration; } }

		#region Overrides from TestApplication

		protected override void DoStoreCommonData(IWhiteboardService storageService)
		{
			var configData = (IDbExternalTimingConfigurationRx)WorkContext.Services.GetService<IObjectProvider>().GetObject(m_configurationID);

			IWhiteboardContainer<IDbExternalTimingConfigurationRx> container;

			// An existing container is reused instead of replaced, so anything it already holds
			// outside slot 1 stays in the container it is stored back with.
			if (storageService.ContainsKey(new ExternalTimingRxWhiteboardKey()))
			{
			container = (IWhiteboardContainer<IDbExternalTimingConfigurationRx>)storageService.RetrieveContainer(new ExternalTimingRxWhiteboardKey());
			}
			else
			{
				container = new WhiteboardContainer<IDbExternalTimingConfigurationRx>();
			}
			container.SetContainedDataForInstance(1, configData);
			// A fresh key works here because key equality depends only on type.
			storageService.StoreContainer(new ExternalTimingRxWhiteboardKey(), container);
		}
		protected override void DoRetrieveCommonData(IWhiteboardService retrievalService)
		{
			// If no container has been stored, the configuration is left unchanged.
			if (retrievalService.ContainsKey(new ExternalTimingRxWhiteboardKey()))
			{
				var container = (IWhiteboardContainer<IDbExternalTimingConfigurationRx>)retrievalService.RetrieveContainer(new ExternalTimingRxWhiteboardKey());
				var configData = container.RetrieveContainedDataForInstance(1);
				var testappConfiguration = (DbExternalTimingConfigurationRx)WorkContext.Services.GetService<IObjectProvider>().GetObject(m_configurationID);
				// Only termination mode, framing, interface type and line coding are copied; every
				// other field keeps its local value.
				testappConfiguration.TerminationMode.Value = configData.TerminationMode.Value;
				testappConfiguration.Framing.Value = configData.Framing.Value;
				testappConfiguration.InterfaceType.Value = configData.InterfaceType.Value;
				testappConfiguration.LineCoding.Value = configData.LineCoding.Value;
				// The edited copy is written back without states through UpdateCopy.
				WorkContext.Services.GetService<IObjectProvider>().UpdateCopy(m_configurationID, testappConfiguration, DbSerializationConfiguration.WithoutStates);
			}
		}

		#endregion
	}
}
