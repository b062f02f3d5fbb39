/*
 * Exposes shared settings for channel selection, source laser and modulation, and read-only views
 * of channel use, wavelength info and whether users may edit source parameters.
 */
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Otdr;
using System;

namespace Ralsanex.Catalog.Otdr.Services
{
    public interface IConfigurationCommonService
    {
        event EventHandler<EventArgs> SourceParametersCanBeModifiedByUserChanged;

        bool SourceParametersCanBeModifiedByUser { get; }

        ChannelsFilterType SelectedChannelsFilterType { get; set; }

        Channel SelectedChannel { get; set; }

        bool IsChannelUsed { get; }

        /// <summary>
        /// Read-only, unlike SelectedSourceLaser, so callers cannot set wavelength info through
        /// this interface.
        /// </summary>
        WavelengthInfo SelectedSourceWavelengthInfo { get; }

        Laser SelectedSourceLaser { get; set; }

        SourceModulationContainer SourceModulationContainer { get; set; }
    }
}
