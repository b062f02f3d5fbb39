using System.Collections.Generic;

using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Kernos.UI.Plugin
{
    /// <summary>
    /// Implementation of the plug-in service must support this interface to get the information of launched instruments.
    /// </summary>
    public interface IInstrumentInfoService
    {
        /// <summary>
        /// Wavelengths chosen for the launched instruments, held as strings.
        /// </summary>
        List<string> SelectedWavelengths { get; set; }
        
    }
}
