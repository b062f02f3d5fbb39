/*
 * Declares a model browser contract that gives read-only access to database-side objects used by
 * the SonetSdh client. It has three groups of members: dependency controllers for the
 * globalization and global injection processors, ID-and-operation pairs for trace-label padding
 * settings, and an ID with its processor for OH settings. Every member is get-only, so consumers
 * can read these references but not replace them. ISonetSdhModelContainer extends this contract,
 * and ISonetSdhModelPublisher accepts an instance of it through a setter.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    public interface ISonetSdhModelBrowser : IModelBrowser
    {
        /// <summary>
        /// Each controller is typed by the dependencies model provider of one processor:
        /// globalization first, then global injection for Rs, Ms, Hop, Lop, Lop Tu3, Hop Tcm and
        /// Lop Tcm.
        /// </summary>
        IDbModelProcessorDependenciesController<IDbSonetSdhGlobalizationDependenciesModelProvider> GlobalizationProcessorDependenciesProvider { get; }
        IDbModelProcessorDependenciesController<IDbGlobalRsInjectionDependenciesModelProvider> GlobalRsInjectionProcessorDependenciesProvider { get; }
        IDbModelProcessorDependenciesController<IDbGlobalMsInjectionDependenciesModelProvider> GlobalMsInjectionProcessorDependenciesProvider { get; }
        IDbModelProcessorDependenciesController<IDbGlobalHopInjectionDependenciesModelProvider> GlobalHopInjectionProcessorDependenciesProvider { get; }
        IDbModelProcessorDependenciesController<IDbGlobalLopInjectionDependenciesModelProvider> GlobalLopInjectionProcessorDependenciesProvider { get; }
        IDbModelProcessorDependenciesController<IDbGlobalLopTu3InjectionDependenciesModelProvider> GlobalLopTu3InjectionProcessorDependenciesProvider { get; }
        IDbModelProcessorDependenciesController<IDbGlobalHopTcmInjectionDependenciesModelProvider> GlobalHopTcmInjectionProcessorDependenciesProvider { get; }
        IDbModelProcessorDependenciesController<IDbGlobalLopTcmInjectionDependenciesModelProvider> GlobalLopTcmInjectionProcessorDependenciesProvider { get; }
       
        /// <summary>
        /// Padding settings come in ID/operation pairs, one pair for each layer (Rs, Hop, Lop, Hop
        /// Tcm, Lop Tcm) in each direction (Tx, Rx), ten pairs in all. The ID names the database
        /// object and the operation is the control for those settings.
        /// </summary>
        IDbObjectID RsTraceLabelPaddingSettingsTxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl RsTraceLabelPaddingSettingsTxOperation { get; }
        IDbObjectID HopTraceLabelPaddingSettingsTxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl HopTraceLabelPaddingSettingsTxOperation { get; }
        IDbObjectID LopTraceLabelPaddingSettingsTxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl LopTraceLabelPaddingSettingsTxOperation { get; }
        IDbObjectID RsTraceLabelPaddingSettingsRxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl RsTraceLabelPaddingSettingsRxOperation { get; }
        IDbObjectID HopTraceLabelPaddingSettingsRxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl HopTraceLabelPaddingSettingsRxOperation { get; }
        IDbObjectID LopTraceLabelPaddingSettingsRxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl LopTraceLabelPaddingSettingsRxOperation { get; }
        IDbObjectID HopTcmTraceLabelPaddingSettingsTxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl HopTcmTraceLabelPaddingSettingsTxOperation { get; }
        IDbObjectID LopTcmTraceLabelPaddingSettingsTxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl LopTcmTraceLabelPaddingSettingsTxOperation { get; }
        IDbObjectID HopTcmTraceLabelPaddingSettingsRxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl HopTcmTraceLabelPaddingSettingsRxOperation { get; }
        IDbObjectID LopTcmTraceLabelPaddingSettingsRxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl LopTcmTraceLabelPaddingSettingsRxOperation { get; }

        /// <summary>
        /// ISonetSdhModelPublisher takes an IDbOhSettingsProcessor through its OhSettingsOperation
        /// setter, but its OhSettingsID setter is typed IModelID rather than the IDbObjectID used
        /// here.
        /// </summary>
        IDbObjectID OhSettingsID { get; }
        IDbOhSettingsProcessor OhSettingsProcessor { get; }
    }
}
