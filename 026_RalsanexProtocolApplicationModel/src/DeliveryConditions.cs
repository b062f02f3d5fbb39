using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Object containing the conditions to receive the requested model.
    /// </summary>
    /// <remarks>At least one is mandatory.</remarks>
    internal sealed class DeliveryConditions : IDeliveryConditionsSetup
    {
        /// <summary>
        /// Starts with an empty condition list.
        /// </summary>
        public DeliveryConditions()
        {
            Conditions = new List<IDeliveryCondition>();
        }

        #region IDeliveryConditionsSetup Members

        public IList<IDeliveryCondition> Conditions { get; private set; }

        /// <summary>
        /// Returns this same object so that calls can be chained.
        /// </summary>
        public IDeliveryConditionsSetup DeliveryIsRequestedFor(IModelID modelID)
        {
            return this;
        }
        #endregion
    }
}
