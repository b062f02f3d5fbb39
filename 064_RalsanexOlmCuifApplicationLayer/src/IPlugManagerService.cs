namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using Ralsanex.Kernos.UI.Plugin;
    
    /// <summary>
    /// Holds the public interface for the Plug Manager Service.
    /// </summary>
    internal interface IPlugManagerService
    {
        /// <summary>
        /// Gets a system defined array of the supported plugins.
        /// </summary>
        IPlugService[] SupportedPlugs { get; }

        /// <summary>
        /// Gets the power meter plugin
        /// </summary>
        IPlugService PowerMeterPlug { get; }
    }
}
