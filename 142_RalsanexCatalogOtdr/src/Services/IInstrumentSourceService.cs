using System;
using System.Collections.Generic;
using Ralsanex.Catalog.Otdr.Instrument;
using Ralsanex.Catalog.Otdr.Models.Instrument;

namespace Ralsanex.Catalog.Otdr.Services
{
    /// <summary>
    /// IInstrumentSourceService is used to call the driver.
    /// </summary>
    public interface IInstrumentSourceService
    {
        /// <summary>
        /// Raised when the source configuration changes, when source mode becomes allowed or
        /// disallowed, and when the source mode itself changes.
        /// </summary>
        event EventHandler<EventArgs> SourceConfigurationChanged;
        event EventHandler<SourceModeAllowedEventArgs> SourceModeAllowedChanged;
        event EventHandler<SourceModeChangedEventArgs> SourceModeChanged;
        
        /// <summary>
        /// Returns the lasers that can be used as a source.
        /// </summary>
        List<Laser> GetSourceLaserList();

        /// <summary>
        /// Indicates if the source mode is enabled or not in 6H instrument (module E).
        /// </summary>
        bool SourceModeEnabled { get; set; }

        /// <summary>
        /// Whether source mode may be enabled at all, as distinct from whether it is enabled.
        /// </summary>
        bool IsSourceModeAllowed { get; set; }

        /// <summary>
        /// Hack to indicate if the 6H module allows a 330Hz frequency modulation.
        /// </summary>
        bool Allow330Hz { get; }
        /// <summary>
        /// Hack to indicate if the 6H module allows a 270Hz frequency modulation.
        /// </summary>
        bool Allow270Hz { get; }
    }
}
