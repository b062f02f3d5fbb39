using System;
using Ralsanex.Protocol.Client.Framework.Types;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Offers the API required by a class to shind each unit presentation-support provider with the presentation counter-parts.
    /// </summary>
    public interface IUnitPresentationSupportProviderDescriptor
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
        /// Gets the list of feature installers associated with this unit presentation support provider descriptor, if any
        /// </summary>
        IList<IFeaturePresentationInstaller> AssociatedFeatureInstaller { get; }

        /// <summary>
        /// Gets the unit presentation support provider type.
        /// </summary>
        Type SupportProviderType { get; }

        #endregion
    }
}
