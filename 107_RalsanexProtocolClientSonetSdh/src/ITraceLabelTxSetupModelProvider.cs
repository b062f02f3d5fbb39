/*
 * Declares, for the transmit side, the model identifiers and instrument controls that a trace and
 * label TX setup presenter uses. It follows ITraceLabelRxSetupModelProvider layer by layer: RS,
 * HOP and LOP injection, separate HOP and LOP overhead injection, HOP and LOP TCM injection, the
 * SONET/SDH setup, TCM configuration and per-layer padding. Entries mostly pair an IModelID with a
 * control of the matching kind. ITraceLabelTxRxSetupModelProvider combines this interface with the
 * RX provider. The Tx suffix on every member keeps these names apart from their Rx counterparts
 * there.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// This interface provides the required non-view models and non-action operations required for a trace
    /// labels TX setup providers.
    /// </summary>
    public interface ITraceLabelTxSetupModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        Ralsanex.Protocol.Application.ModelServices.IModelID RsInjectionTxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbRsInjectionCtrl RsInjectionTxOperation { get; }

        Ralsanex.Protocol.Application.ModelServices.IModelID HopInjectionTxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbBasePathInjectionCtrl HopInjectionTxOperation { get; }

        Ralsanex.Protocol.Application.ModelServices.IModelID LopInjectionTxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbLpInjectionCtrl LopInjectionTxOperation { get; }

        /// <summary>
        /// This control has no ID. It reuses the base path control type of HopInjectionTxOperation
        /// rather than the LP type of LopInjectionTxOperation.
        /// </summary>
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbBasePathInjectionCtrl LopTu3InjectionTxOperation { get; }

        /// <summary>
        /// Overhead injection is a separate ID and control pair for each path, next to the trace
        /// injection pair above.
        /// </summary>
        Ralsanex.Protocol.Application.ModelServices.IModelID HopOhInjectionTxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbBasePathOhInjectionCtrl HopOhInjectionTxOperation { get; }

        Ralsanex.Protocol.Application.ModelServices.IModelID LopOhInjectionTxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbLpOhInjectionCtrl LopOhInjectionTxOperation { get; }

        /// <summary>
        /// Like LopTu3InjectionTxOperation, this control has no ID and reuses the HOP overhead
        /// control type.
        /// </summary>
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbBasePathOhInjectionCtrl LopTu3OhInjectionTxOperation { get; }

        // TCM
        Ralsanex.Protocol.Application.ModelServices.IModelID HopTcmInjectionTxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbTcmInjectionTxCtrl HopTcmInjectionTxOperation { get; }

        Ralsanex.Protocol.Application.ModelServices.IModelID LopTcmInjectionTxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbTcmInjectionTxCtrl LopTcmInjectionTxOperation { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID SonetSdhSetupTxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbSonetSdhSetupCtrl SonetSdhSetupTxCtrl { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID HopTcmConfigurationTxID { get; }
        /// <summary>
        /// This member ends in Ctrl. The TX-RX provider adds HopTcmConfigurationTxOperation of the
        /// same type, so an implementer may return one object from both.
        /// </summary>
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbTcmConfigurationTxCtrl HopTcmConfigurationTxCtrl { get; }

        /// <summary>
        /// Only an ID is given for LOP TCM configuration; no control is exposed for it here.
        /// </summary>
        Ralsanex.Protocol.Application.ModelServices.IModelID LopTcmConfigurationTxID { get; }

        //RS Padding
        Ralsanex.Protocol.Application.ModelServices.IModelID RsTraceLabelPaddingSettingsTxID { get; }
        /// <summary>
        /// Each padding pair uses IDbTracesLabelsPaddingSettingsCtrl, the same type as on the RX
        /// side.
        /// </summary>
        IDbTracesLabelsPaddingSettingsCtrl RsTraceLabelPaddingSettingsTxOperation { get; }

        //HOP Padding
        Ralsanex.Protocol.Application.ModelServices.IModelID HopTraceLabelPaddingSettingsTxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl HopTraceLabelPaddingSettingsTxOperation { get; }

        //LOP Padding
        Ralsanex.Protocol.Application.ModelServices.IModelID LopTraceLabelPaddingSettingsTxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl LopTraceLabelPaddingSettingsTxOperation { get; }

        //TCM HOP Paddding
        Ralsanex.Protocol.Application.ModelServices.IModelID HopTcmTraceLabelPaddingSettingsTxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl HopTcmTraceLabelPaddingSettingsTxOperation { get; }

        //TCM LOP Padding
        Ralsanex.Protocol.Application.ModelServices.IModelID LopTcmTraceLabelPaddingSettingsTxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl LopTcmTraceLabelPaddingSettingsTxOperation { get; }
    }
}
