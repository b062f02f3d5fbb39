/*
 * Declares, for the receive side, the model identifiers and instrument controls that a trace and
 * label RX setup presenter reads. Most entries come in pairs: an IModelID and a control of the
 * matching kind. They are grouped as RS, HOP and LOP injection, HOP and LOP TCM injection, the
 * SONET/SDH setup, TCM configuration, and padding settings for each layer. The interface extends
 * IModelProvider. ITraceLabelTxRxSetupModelProvider joins it with the TX provider, so one
 * implementing class can serve both an RX-only setup and a TX-RX setup.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// This interface provides the required non-view models and non-action operations required for a trace
    /// labels RX setup providers.
    /// </summary>
    public interface ITraceLabelRxSetupModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        Ralsanex.Protocol.Application.ModelServices.IModelID RsInjectionRxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbRsInjectionRxCtrl RsInjectionRxOperation { get; }

        Ralsanex.Protocol.Application.ModelServices.IModelID HopInjectionRxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbBasePathInjectionRxCtrl HopInjectionRxOperation { get; }

        Ralsanex.Protocol.Application.ModelServices.IModelID LopInjectionRxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbLpInjectionRxCtrl LopInjectionRxOperation { get; }

        /// <summary>
        /// This control has no ID of its own. Its type is the base path RX control used by
        /// HopInjectionRxOperation, not the LP control of LopInjectionRxOperation.
        /// </summary>
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbBasePathInjectionRxCtrl Tu3LopInjectionRxOperation { get; }

        // TCM
        Ralsanex.Protocol.Application.ModelServices.IModelID HopTcmInjectionRxID { get; }
        /// <summary>
        /// HOP and LOP TCM use the same control type, IDbTcmInjectionRxCtrl, so only the chosen
        /// property tells the two paths apart.
        /// </summary>
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbTcmInjectionRxCtrl HopTcmInjectionRxOperation { get; }

        Ralsanex.Protocol.Application.ModelServices.IModelID LopTcmInjectionRxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbTcmInjectionRxCtrl LopTcmInjectionRxOperation { get; }

        Ralsanex.Protocol.Application.ModelServices.IModelID SonetSdhSetupRxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbSonetSdhSetupCtrl SonetSdhSetupRxCtrl { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID HopTcmConfigurationRxID { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbTcmConfigurationRxCtrl HopTcmConfigurationRxOperation { get; }

        /// <summary>
        /// Only an ID is exposed for LOP TCM configuration; no control property comes with it here.
        /// </summary>
        Ralsanex.Protocol.Application.ModelServices.IModelID LopTcmConfigurationRxID { get; }

        //RS Padding
        Ralsanex.Protocol.Application.ModelServices.IModelID RsTraceLabelPaddingSettingsRxID { get; }
        /// <summary>
        /// All five padding entries share the type IDbTracesLabelsPaddingSettingsCtrl, and each is
        /// paired with the ID declared just above it.
        /// </summary>
        IDbTracesLabelsPaddingSettingsCtrl RsTraceLabelPaddingSettingsRxOperation { get; }

        //HOP Padding
        Ralsanex.Protocol.Application.ModelServices.IModelID HopTraceLabelPaddingSettingsRxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl HopTraceLabelPaddingSettingsRxOperation { get; }

        //LOP Padding
        Ralsanex.Protocol.Application.ModelServices.IModelID LopTraceLabelPaddingSettingsRxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl LopTraceLabelPaddingSettingsRxOperation { get; }

        //TCM HOP Padding
        Ralsanex.Protocol.Application.ModelServices.IModelID HopTcmTraceLabelPaddingSettingsRxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl HopTcmTraceLabelPaddingSettingsRxOperation { get; }

        //TCM LOP Padding
        Ralsanex.Protocol.Application.ModelServices.IModelID LopTcmTraceLabelPaddingSettingsRxID { get; }
        IDbTracesLabelsPaddingSettingsCtrl LopTcmTraceLabelPaddingSettingsRxOperation { get; }
    }
}
