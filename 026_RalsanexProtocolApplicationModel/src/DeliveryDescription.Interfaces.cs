namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Description of intentions with respect to delivery.
    /// </summary>
    public interface IDeliveryDescription : IDeliveryConfiguration
    {
        /// <summary>
        /// Fetches the model ID that is to be delivered.
        /// </summary>
        IModelID ModelID { get; }
    }

    /// Description of intentions with respect to delivery.
    public interface IDeliveryDescriptionSetup : IDeliveryDescription, IDeliveryConfiguration
    {
        /// <summary>
        /// Notify the ModelDistributor to expect and process the specified model ID
        /// at the specified rate.
        /// </summary>
        /// <param name="rate">The rate at which the ModelDistributor is to honor the making of the model delivery.</param>
        IDeliveryDescriptionSetup At(DeliveryRate rate);

        /// <summary>
        /// The same, with the rate given by its number (0 at once, 1 with the next tick), as 052's scenario content names it.
        /// </summary>
        IDeliveryDescriptionSetup At(int rate);

        /// <summary>
        /// Notify the ModelDistributor to expect and process the specified model ID
        /// under the specified rate.
        /// </summary>
        /// <param name="conditions">The conditions for the delivery of the model to be accepted.</param>
        IDeliveryDescriptionSetup When(IDeliveryConditions conditions);
    }
}
