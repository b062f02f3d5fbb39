/*
 * Errors report model, with the same two IDs as IInterfaceErrorsModelProvider, declared in reverse
 * order.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceErrorsReportModelProvider : IModelProvider
    {
		IModelID ElectricalConnectorStatisticRxID { get; }
		IModelID InterfaceSetupRxID { get; }
    }
}
