using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// One receive lane's laser statistic.
    /// </summary>
    public interface ISinglePortInterfaceOpticLaneRxProvider
    {
        IModelID OpticLaneRxLaserStatisticID { get; }
    }
}
