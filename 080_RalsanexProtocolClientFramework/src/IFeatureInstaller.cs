using Types = Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Provides the basic features for installing a feature in a Castle Windsor container
    /// </summary>
    public interface IFeatureInstaller: Types.IClientInstaller, Types.IContextualInstaller
    {

        #region Properties

        /// <summary>
        /// Gets the name of the feature. By default, the feature name is the type name of the feature
        /// </summary>
        string FeatureName { get; }
       
        #endregion

    }
}
