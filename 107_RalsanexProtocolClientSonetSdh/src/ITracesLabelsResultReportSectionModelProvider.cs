/*
 * Supplies only model identifiers, with no controls, for a report section on received traces and
 * labels. It lists the RX setup ID, statistic IDs for RS, HOP, LOP and both TCM paths, the
 * matching injection IDs, and the HOP TCM configuration ID. Several names match
 * ITraceLabelRxSetupModelProvider, so a class implementing both fills each shared name with a
 * single property.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// This interface exposes required non-view models required for trace labels result report section providers.
    /// </summary>
    public interface ITracesLabelsResultReportSectionModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        Ralsanex.Protocol.Application.ModelServices.IModelID SonetSdhSetupRxID { get; }

        Ralsanex.Protocol.Application.ModelServices.IModelID RsStatisticRxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID HopStatisticRxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID LopStatisticRxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID LopInjectionRxID { get; }

        // TCM
        Ralsanex.Protocol.Application.ModelServices.IModelID HopTcmStatisticRxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID HopTcmInjectionRxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID LopTcmStatisticRxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID LopTcmInjectionRxID { get; }
        /// <summary>
        /// Only the HOP TCM configuration ID appears here; there is no LOP counterpart.
        /// </summary>
        Ralsanex.Protocol.Application.ModelServices.IModelID HopTcmConfigurationRxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID RsInjectionRxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID HopInjectionRxID { get; }
    }
}
