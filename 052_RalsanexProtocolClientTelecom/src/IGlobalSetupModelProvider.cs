/*
 * Model contract for the global setup page. Most settings come as a pair: a control or processor
 * object and an IModelID naming its model. The pattern threshold and the three SDT controls each
 * have a second instance with suffix 2. The restore-default operation is a processor with no ID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IGlobalSetupModelProvider : IModelProvider
    {
        IDbPatternThresholdInjectionCtrl PatternThresholdInjection { get; }

        IModelID PatternThresholdInjectionID { get; }

        /// <summary>
        /// No ID is declared for the suffix-2 instances. PatternThresholdInjection2 and the SDT
        /// threshold, configuration and injection second instances have no IModelID of their own.
        /// </summary>
        IDbPatternThresholdInjectionCtrl PatternThresholdInjection2 { get; }

        IDbSdtThresholdInjectionCtrl PatternSdtThresholdInjection { get; }

        IDbSdtThresholdInjectionCtrl PatternSdtThresholdInjection2 { get; }

        IModelID PatternSdtThresholdInjectionID { get; }

        IDbSdtConfigurationRxCtrl PatternSdtConfiguration { get; }

        IDbSdtConfigurationRxCtrl PatternSdtConfiguration2 { get; }

        IModelID PatternSdtConfigurationID { get; }

        IDbSdtInjectionRxCtrl PatternSdtInjection { get; }

        IDbSdtInjectionRxCtrl PatternSdtInjection2 { get; }

        IModelID PatternSdtInjectionID { get; }

        IDbSonetSdhPersistentSettingsCtrl SonetSdhTestPreferences { get; }

        IModelID SonetSdhTestPreferencesID { get; }

        IDbDsnPdhPersistentSettingsCtrl DsnPdhTestPreferences { get; }

        IModelID DsnPdhTestPreferencesID { get; }

        IDbTelecomPassFailVerdictSettingsProcessor TelecomPassFailVerdictSettings { get; }

        IModelID TelecomPassFailVerdictSettingsID { get; }

        IDbTestTimerCtrl TestTimer { get; }

        IModelID TestTimerID { get; }

        IDbMsOhInjectionCtrl MsOhInjection { get; }

        IModelID MsOhInjectionID { get; }

        IModelID TestPortalID { get; }

        ICtrlTestPortalSetup TestPortalSetup { get; }

        IClientRestoreDefaultProcessor RestoreDefaultOperation { get; }

        /// <summary>
        /// These two entries are ID only. No control object is declared for the scenario manager
        /// selection unit info or for test activation, so callers can refer to them only by ID.
        /// </summary>
        IModelID ScenarioManagerSelectionUnitInfoID { get; }

        IModelID TestActivationID { get; }
    }
}
