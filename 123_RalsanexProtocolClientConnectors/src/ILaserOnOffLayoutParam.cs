/*
 * Layout parameters exposing the small-font multi-lane laser on/off form.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ILaserOnOffLayoutParam : ILayoutParameterProvider
    {
		MultiLaneLaserOnOffFormSmallFont LaserOnOffForm { get; }
    }
}
