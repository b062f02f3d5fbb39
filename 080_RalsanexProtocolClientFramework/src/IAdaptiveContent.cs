namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Represents an adaptive Xaml screen content that supports re-use when multiple Models need to be presented.
    /// </summary>
    /// <remarks>
    /// Use this interface to declare an adaptive content instead of using the AdaptiveContent Concrete class when the class already inherits from another parent class.
    /// </remarks>
    public interface IAdaptiveContent
    {
        /// <summary>
        /// Declares whether the adaptive content has enough subscriptions to consider it in the valid state (visible in the UI).
        /// </summary>
        bool IsContentValid { get; }
    }
}
