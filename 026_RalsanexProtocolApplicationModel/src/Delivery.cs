/*
 * Starts a fluent delivery description for a model, with an instant rate and no conditions.
 */
namespace Ralsanex.Protocol.Application.ModelServices
{
    public static class Delivery
    {
        public static IDeliveryDescriptionSetup Of(IModelID modelID)
        {
            return new DeliveryDescription(modelID);
        }
    }
}
