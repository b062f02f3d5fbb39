/*
 * Supplies receive-side model IDs for the HOP/LOP interface configuration report.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.ModelServices;
    using global::Ralsanex.Protocol.Client.Framework.Types;
    
    public interface ISonetSdhHopLopRxInterfaceConfigurationReportSectionReportModelProvider : IModelProvider
    {
        /// <summary>
        /// Each path order has its own TCM configuration and injection ID, followed by the receive
        /// setup ID.
        /// </summary>
        IModelID HopTcmConfigurationRxID { get; }
        IModelID LopTcmConfigurationRxID { get; }
        IModelID HopTcmInjectionRxID { get; }
        IModelID LopTcmInjectionRxID { get; }
        IModelID SonetSdhSetupRxID { get; }
    }
}
