namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Description of ways to distribute a model.
    /// </summary>
    public interface IDistributionDescription
    {
        /// <summary>
        /// Fetches the description of intentions with respect to delivery.
        /// </summary>
        IDeliveryDescription DeliveryDescription { get; }

        /// <summary>
        /// Fetches the receiver that is to receive the distributed model.
        /// </summary>
        ModelReceivedHandler Receiver { get; }
    }

    /// <summary>
    /// Description of ways to distribute and deliver a model.
    /// </summary>
    public interface IDistributionDescriptionSetup : IDistributionDescription
    {
        /// <summary>
        /// Identify the specified receipient that will obtain the model
        /// being distributed when it is time to distribute
        /// </summary>
        /// <param name="receiver">The receiver where the model will be distributed.</param>
        IDistributionDescriptionSetup To(ModelReceivedHandler receiver);

        /// <summary>
        /// Notify the ModelDistributor to expect and process the specified model ID
        /// at the specified rate.
        /// </summary>
        /// <param name="rate">The rate at which the ModelDistributor is to honor the making of the model delivery.</param>
        IDistributionDescriptionSetup At(DeliveryRate rate);

        /// <summary>
        /// Notify the ModelDistributor to expect and process the specified model ID
        /// under the specified rate.
        /// </summary>
        /// <param name="conditions">The conditions for the delivery of the model to be accepted.</param>
        IDistributionDescriptionSetup When(IDeliveryConditions conditions);
    }
}
