/*
 * Delivery settings shared by delivery descriptions: the rate and the acceptance conditions.
 */
namespace Ralsanex.Protocol.Application.ModelServices
{
    public interface IDeliveryConfiguration
    {
        DeliveryRate Rate { get; }
        IDeliveryConditions Conditions { get; }
    }
}
