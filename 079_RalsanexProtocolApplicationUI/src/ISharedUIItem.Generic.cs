using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Template component interface for a SharedUIItem.  Above the SharedUIItem interface
    /// Two upper level interfaces is used with this.
    /// 1. ISharedUIItemController - Used to control the ISharedUIItem
    /// 2. ISharedUIItemEvents - The events wich can be captured
    /// </summary>
    /// <typeparam name="TSharedUIItemConfiguration">The configuration type of the shared UI item</typeparam>
    public interface ISharedUIItem<TSharedUIItemConfiguration> : ISharedUIItem
        where TSharedUIItemConfiguration : class, ISharedUIItemConfiguration
    {
        /// <summary>
        /// Configures the end behavior of the SharedUIItem based off the configuration.
        /// </summary>
        /// <param name="itemConfiguration">The configuration used.</param>
        void ApplyConfiguration(TSharedUIItemConfiguration itemConfiguration);
    }
}
