using Ralsanex.Protocol.Client.Framework.Types;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Offers the API required by a class to shind each client-unit-support provider with the presentation counter-parts.
    /// </summary>
    public interface IClientUnitSupportProviderDescriptor
    {

        #region Properties

        /// <summary>
        ///  Gets the Name of the support provider.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the installer responsible for installing this support provider
        /// </summary>
        IClientInstaller Installer { get; }

        /// <summary>
        /// Gets the list of unit presentation support provider descriptors for this in the relative client unit support provider, if any
        /// </summary>
        IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider { get; }

        /// <summary>
        /// Gets the list of feature installers associated with this support provider descriptor, if any
        /// </summary>
        IList<IFeatureInstaller> AssociatedFeatureInstaller { get; }

        #endregion
    }
}
