using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Injection is what gets changed and the statistic is what gets reported, for the same
    /// transmit lane.
    /// </summary>
    public interface ISinglePortInterfaceOpticLaneTxProvider
    {
        IModelID OpticLaneTxLaserInjectionID { get; }
        IModelID OpticLaneTxLaserStatisticID { get; }
    }
}
