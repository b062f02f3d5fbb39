/*
 * Errors model giving the Rx interface setup ID and the electrical Rx statistic ID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceErrorsModelProvider : IModelProvider
    {
		IModelID InterfaceSetupRxID { get; }
		IModelID ElectricalConnectorStatisticRxID { get; }
    }
}
