using Ralsanex.Protocol.Client.Framework.Presentation;
using Ralsanex.Protocol.Client.Framework.Types;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Provides the basic features of a client unit presentation installation package
    /// </summary>
    public interface ISupportedUnitPresentation
    {
        /// <summary>
        /// Name, installer and presentation features of the package, exposed without a
        /// compatibility check.
        /// </summary>
        string Name { get; }
        IClientInstaller Installer { get; }
        IList<IFeaturePresentationInstaller> SupportedFeatures { get; }
    }
}
