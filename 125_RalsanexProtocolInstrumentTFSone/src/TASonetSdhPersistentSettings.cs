using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Holds the SONET/SDH settings that have no transmit or receive role (background traffic,
    /// STS-1 stuff column overwrite, STM-64 REI computation); they survive switching between
    /// applications through the whiteboard service, as the DSn/PDH ones do.
    /// </summary>
    public class TASonetSdhPersistentSettings : TestApplication, ITASonetSdhPersistentSettings
    {
        public TASonetSdhPersistentSettings(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Both)
        {
            IDbCommander commander = WorkContext.Services.GetService<IDbCommander>();

            m_configurationID = CreateObjectIDFor(ConfigurationIDString);

            RegisterObjectAttributes(new DbObjectAttributes(m_configurationID, new DbObjectFormatterPair(
                new DbSonetSdhPersistentSettingsBinaryFormatter(new PrimitiveBinaryFormatterFactory(), m_configurationID),
                new DbSonetSdhPersistentSettingsTextFormatter(new PrimitiveTextFormatterFactory()))));

            SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));

            m_ctrlConfiguration = CreateProxy<IDbSonetSdhPersistentSettingsCtrl>(new DbSonetSdhPersistentSettingsCtrl(commander, m_configurationID));
        }

        public IDbObjectID ConfigurationID { get { return m_configurationID; } }

        public IDbSonetSdhPersistentSettingsCtrl ConfigurationOperation { get { return m_ctrlConfiguration; } }

        protected override void DoStoreCommonData(IWhiteboardService storageService)
        {
            IWhiteboardContainer<IDbSonetSdhPersistentSettings> container = storageService.ContainsKey(new SonetSdhPersistentSettingsWhiteboardKey())
                ? (IWhiteboardContainer<IDbSonetSdhPersistentSettings>)storageService.RetrieveContainer(new SonetSdhPersistentSettingsWhiteboardKey())
                : new WhiteboardContainer<IDbSonetSdhPersistentSettings>();

            container.SetContainedDataForInstance(1, (IDbSonetSdhPersistentSettings)WorkContext.Services.GetService<IObjectProvider>().GetObject(m_configurationID));
            storageService.StoreContainer(new SonetSdhPersistentSettingsWhiteboardKey(), container);
        }

        protected override void DoRetrieveCommonData(IWhiteboardService retrievalService)
        {
            if (retrievalService.ContainsKey(new SonetSdhPersistentSettingsWhiteboardKey()))
            {
                var container = (IWhiteboardContainer<IDbSonetSdhPersistentSettings>)retrievalService.RetrieveContainer(new SonetSdhPersistentSettingsWhiteboardKey());
                WorkContext.Services.GetService<IObjectProvider>().UpdateCopy(m_configurationID, container.RetrieveContainedDataForInstance(1), DbSerializationConfiguration.WithoutStates);
            }
        }

        /// <summary>
        /// Name under which the base class registers this application.
        /// </summary>
        public new static String Name = "TA_SonetSdhPersistentSettings";

        private const String ConfigurationIDString = "Configuration";

        private readonly IDbObjectID m_configurationID;

        private readonly IDbSonetSdhPersistentSettingsCtrl m_ctrlConfiguration;
    }
}
