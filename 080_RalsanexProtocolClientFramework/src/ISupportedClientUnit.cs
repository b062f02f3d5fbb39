using Ralsanex.Protocol.Client.Framework.Types;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Provides the basic features of a client unit installation package
    /// </summary>
    internal interface ISupportedClientUnit
    {
        #region Properties

        /// <summary>
        /// Gets the unit presentation browser
        /// </summary>
        ISupportedUnitBrowser<ISupportedUnitPresentation> SupportedUnitPresentation { get; }

        /// <summary>
        /// Gets the name of the client unit support provider.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the installer responsible for installing this support provider.
        /// </summary>
        IClientInstaller Installer { get; }

        /// <summary>
        /// Gets the browser of supported feature of this client unit support provider.
        /// </summary>
        IList<IFeatureInstaller> SupportedFeatures { get; }

        #endregion
    }
}
