using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Startup entry point for the fluent interface.
    /// </summary>
    public static class Distribution
    {
        /// <summary>
        /// Entry point for the Distribution fluent interface.
        /// </summary>
        /// <param name="modelID">The ID of the model.</param>
        /// <returns>The setup of the distribution description.</returns>
        public static IDistributionDescriptionSetup Of(IModelID modelID)
        {
            // Starts a fluent chain. At, When and To can then be called on the result.
            return new DistributionDescription(modelID);
        }
    }

    /// <summary>
    /// A Distribution description.
    /// </summary>
    internal sealed class DistributionDescription : IDistributionDescriptionSetup
    {
        private readonly IDeliveryDescriptionSetup m_deliveryDescription;

        public DistributionDescription(IModelID modelID)
        {
            m_deliveryDescription = new DeliveryDescription(modelID);
            // The receiver stays null until To is called.
            Receiver = null;
        }

        #region IDistributionDescriptionSetup Members

        /// <summary>
        /// Distributes the object(s) to the delegate.
        /// </summary>
        /// <param name="receiver">The delegate to pass the object(s) to.</param>
        /// <returns>This setup object.</returns>
        public IDistributionDescriptionSetup To(ModelReceivedHandler receiver)
        {
            Receiver = receiver;
            return this;
        }

        /// <summary>
        /// The delivery rate of the object.
        /// </summary>
        /// <param name="rate">The delivery rate.</param>
        /// <returns>This setup.</returns>
        public IDistributionDescriptionSetup At(DeliveryRate rate)
        {
            // The rate and the conditions are forwarded to the inner delivery description, so the
            // distribution and the delivery share a single setting.
            m_deliveryDescription.At(rate);
            return this;
        }

        /// <summary>
        /// Delegates receiving this object when conditions are met.
        /// </summary>
        /// <param name="conditions">The delivery conditions to meet.</param>
        /// <returns>This setup object.</returns>
        public IDistributionDescriptionSetup When(IDeliveryConditions conditions)
        {
            m_deliveryDescription.When(conditions);
            return this;
        }

        #endregion

        #region IDistributionDescription Members

        /// <summary>
        /// Gets the receiving delegate.
        /// </summary>
        public ModelReceivedHandler Receiver { get; private set; }

        /// <summary>
        /// Gets the delivery description.
        /// </summary>
        public IDeliveryDescription DeliveryDescription
        {
            get { return m_deliveryDescription; }
        }

        #endregion
    }
}
