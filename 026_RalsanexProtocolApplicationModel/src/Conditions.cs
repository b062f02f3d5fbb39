/*
 * Returns a new DeliveryConditions object each time When is read.
 */
namespace Ralsanex.Protocol.Application.ModelServices
{
    public static class Conditions
    {
        public static IDeliveryConditions When
        {
            get { return new DeliveryConditions(); }
        }
    }
}
