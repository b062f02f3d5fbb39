/*
 * Supplies only model identifiers for a report section on transmitted traces and labels. It lists
 * the TX setup, RS, HOP and LOP injection, HOP and LOP overhead injection, TCM configuration, and
 * HOP and LOP TCM injection.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// This interface exposes required non-view models required for trace labels setup report section providers.
    /// </summary>
    public interface ITracesLabelsSetupReportSectionModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {

        Ralsanex.Protocol.Application.ModelServices.IModelID SonetSdhSetupTxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID RsInjectionTxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID HopInjectionTxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID LopInjectionTxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID HopOhInjectionTxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID LopOhInjectionTxID { get; }

        // TCM
        Ralsanex.Protocol.Application.ModelServices.IModelID TcmConfigurationTxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID LopTcmInjectionTxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID HopTcmInjectionTxID { get; }
    }
}
