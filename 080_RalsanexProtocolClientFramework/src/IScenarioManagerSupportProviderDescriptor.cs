using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Offers the API required by a class to shind each scenario-support provider to a scenario manager support provider to be created.
    /// </summary>
    internal interface IScenarioManagerSupportProviderDescriptor : IClientUnitSupportProviderDescriptor
    {
        #region Properties

        /// <summary>
        /// Gets the list of supported scenario types for the factory of scenario manager supports providers.
        /// </summary>
        IList<Type> AssociatedScenarioSupportProviderTypes { get; }

        #endregion
    }
}
