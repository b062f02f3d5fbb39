/*
 * Holds a const default channel filter that combines active channels and active groups by bitwise
 * OR.
 */
namespace Ralsanex.Catalog.Otdr.Default
{
    using Ralsanex.Otdr;

    public static class DefaultValues
    {
        /// <summary>
        /// As a const, the value is copied into calling assemblies at compile time, so they need
        /// rebuilding to see a change.
        /// </summary>
        public const ChannelsFilterType DefaultChannelsFilterType = ChannelsFilterType.ActiveChannels | ChannelsFilterType.ActiveGroups;
    }
}
