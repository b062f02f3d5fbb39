/*
 * One optic Tx lane's laser injection ID, listed by IMultiLaneLaserOnOffModelProvider.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IMultiLaneLaserOnOffOpticLaneTxProvider
    {
        IModelID OpticLaneTxLaserInjectionID { get; }
    }
}
