/*
 * Merges the RS/MS alarm and error provider contracts into one provider.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.ModelServices;
    using global::Ralsanex.Protocol.Client.Framework.Types;

    public interface IRsMsAlarmsErrorsModelProvider : IRsMsAlarmsModelProvider, IRsMsErrorsModelProvider, IModelProvider
    {
        /// <summary>
        /// Redeclares the member that both base interfaces share.
        /// </summary>
        IModelID SonetSdhSetupRxID { get; }
    }
}
