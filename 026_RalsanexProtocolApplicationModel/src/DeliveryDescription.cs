/*
 * Mutable fluent builder: At and When overwrite a field and return the same instance, so calls
 * chain. The rate defaults to Instant and the conditions default to null until When is called.
 */
namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class DeliveryDescription : IDeliveryDescriptionSetup
    {
        public IModelID ModelID { get; private set; }
        public DeliveryRate Rate { get; private set; }
        public IDeliveryConditions Conditions { get; private set; }

        public DeliveryDescription(IModelID modelID)
        {
            ModelID = modelID;
            Rate = DeliveryRate.Instant;
            Conditions = null;
        }

        public IDeliveryDescriptionSetup At(DeliveryRate rate)
        {
            Rate = rate;
            return this as IDeliveryDescriptionSetup;
        }

        public IDeliveryDescriptionSetup At(int rate)
        {
            // The integer is cast without a range check, so any value is stored, even one that
            // matches no named DeliveryRate.
            return At((DeliveryRate)rate);
        }

        public IDeliveryDescriptionSetup When(IDeliveryConditions conditions)
        {
            Conditions = conditions;
            return this as IDeliveryDescriptionSetup;
        }
    }
}
