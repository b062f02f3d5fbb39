namespace Ralsanex.Protocol.Client.Framework
{
    using System.Collections.Generic;

    /// <summary>
    /// Adapts the protected abstract list to the explicit interface member.
    /// </summary>
    public abstract class ScenarioManagerSupportProviderDescriptor : ClientUnitSupportProviderDescriptor, IScenarioManagerSupportProviderDescriptor
    {
        #region IScenarioManagerSupportProviderDescriptor Members

        IList<System.Type> IScenarioManagerSupportProviderDescriptor.AssociatedScenarioSupportProviderTypes
        {
            get
            {
                // Subclasses should return the list of scenario support provider types this
                // manager may aggregate; null is passed through unchanged.
                return AssociatedScenarioSupportProviderTypes;
            }
        }

        /// <summary>
        /// Gets a list of all types of scenario support provider that may be aggregated and used by a scenario manager provided by this descriptor.
        /// </summary>
        /// <returns>A list of all types of scenario support provider that may be aggregated and used by a scenario manager provided by this descriptor.</returns>
        protected abstract IList<System.Type> AssociatedScenarioSupportProviderTypes
        {
            get;
        }

        #endregion
    }
}
