namespace Ralsanex.Kernos.Licensing.Extensions
{
    using Ralsanex.Kernos.Licensing.PlatformDetection;

    /// <summary>
    /// The unit's platform identification, asked of the licensing service on each read.
    /// </summary>
    class PlatformIdAdapter
    {
        private static readonly PlatformIdAdapter PlatformIdAdapterInstance
            = new PlatformIdAdapter();

        internal static PlatformIdAdapter Instance
        {
            get
            {
                return PlatformIdAdapterInstance;
            }
        }

        internal TargetIdentification PlatformId
        {
            get
            {
                return new PlatformIdentificator().GetPlatformId();
            }
        }
    }
}
