/*
 * Model provider that gives the clock box the IDs of its test operation, Tx configuration and Rx
 * configuration models.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IClockBoxModelProvider: IModelProvider
    {
        IModelID TestOperationID { get; }
        IModelID TxConfigurationID { get; }
        IModelID RxConfigurationID { get; }
    }
}
