using System;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Services
{
    /// <summary>
    /// Source settings shared between views. Subscribers are told through the event whenever user
    /// editing of the source parameters becomes allowed or blocked.
    /// </summary>
    public interface IConfigurationCommonService
    {
        event EventHandler<EventArgs> SourceParametersCanBeModifiedByUserChanged;
        Boolean SourceParametersCanBeModifiedByUser { get; }

        /// <summary>
        /// Channel filter type and selected channel used for acquisition.
        /// </summary>
        ChannelsFilterType SelectedChannelsFilterType { get; set; }

        Channel SelectedChannel { get; set; }

        Boolean IsChannelUsed { get;}

        /// <summary>
        /// Wavelength information of the selected source. It is read-only here.
        /// </summary>
        WavelengthInfo SelectedSourceWavelengthInfo { get; }

        /// <summary>
        /// Gets or sets the source laser selected by the user in the UI.
        /// </summary>
        /// <value>Laser selected by the user.</value>
        /// <exception cref="System.ArgumentNullException">Exception thrown when value is null.</exception>
        Laser SelectedSourceLaser { get; set; }

        /// <summary>
        /// Gets or sets the source modulation frequency combo selected by the user in the UI.
        /// </summary>
        /// <value>Source modulation selected by the user.</value>
        /// <exception cref="System.ArgumentNullException">Exception thrown when value is null.</exception>
        SourceModulationContainer SourceModulationContainer { get; set; }
    }
}
