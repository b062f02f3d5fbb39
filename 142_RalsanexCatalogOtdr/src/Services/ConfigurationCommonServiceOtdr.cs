/*
 * Exposes the current module's channel and source settings, reading and writing through to the
 * configuration of the ConfigurationStorageService that Context supplies at construction. Each
 * member walks MainConfiguration.CurrentModuleConfiguration at call time, so values follow
 * whichever module configuration is current. Some members return null or false when there is none,
 * and the others need it to be set.
 */
using System;
using C = Ralsanex.Catalog;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Catalog.Otdr.Models.Instrument;

namespace Ralsanex.Catalog.Otdr.Services
{
	public class ConfigurationCommonServiceOtdr : IConfigurationCommonService
	{
		public ConfigurationCommonServiceOtdr()
		{
			configurationService = Context.Get<ConfigurationStorageService>();
		}

		ConfigurationStorageService configurationService;

		public event EventHandler<EventArgs> SourceParametersCanBeModifiedByUserChanged;

		/// <summary>
		/// Explicit interface implementation, reachable only through IConfigurationCommonService,
		/// that always reports true.
		/// </summary>
		bool IConfigurationCommonService.SourceParametersCanBeModifiedByUser { get { return true; } }


		// --------------------------------------------------
		// Channel Wizard

		/// <summary>
		/// A ChannelsFilterType value which represents selected filter type.
		/// </summary>
		public ChannelsFilterType SelectedChannelsFilterType
		{
			get { return configurationService.MainConfiguration.CurrentModuleConfiguration.ChannelsFilterType; }

			set { configurationService.MainConfiguration.CurrentModuleConfiguration.ChannelsFilterType = value; }
		}

		/// <summary>
		/// A Channel value which represents selected channel.
		/// </summary>
		public Ralsanex.Catalog.Otdr.Configurations.Channel SelectedChannel
		{
			get
			{
				return configurationService.MainConfiguration.CurrentModuleConfiguration.SourceModeParameters.SelectedChannel;
			}
			set
			{
				// Assigns only when != reports a difference.
				if (configurationService.MainConfiguration.CurrentModuleConfiguration.SourceModeParameters.SelectedChannel != value)
				{
					configurationService.MainConfiguration.CurrentModuleConfiguration.SourceModeParameters.SelectedChannel = value;
				}
			}
		}


		/// <summary>
		/// A Boolean value determining if channel is used
		/// </summary>
		public bool IsChannelUsed
		{
			// False when there is no current module configuration or no port matches the source
			// laser; otherwise the matching wavelength info decides.
			get
			{
				var config = configurationService.MainConfiguration;
				if (config.CurrentModuleConfiguration != null)
				{
					WavelengthInfo wavelengthInfo =
						config.CurrentModuleConfiguration.Ports.FindByLaser(config.CurrentModuleConfiguration.SourceModeParameters.SourceLaser);
					if (wavelengthInfo == null)
						return false;
					return wavelengthInfo.IsChannelUsed;
				}

				return false;
			}
		}

		public WavelengthInfo SelectedSourceWavelengthInfo
		{
			get
			{
				// When the selected port's wavelength info does not use channels, a fresh
				// single-mode WavelengthInfo is built from the source laser's wavelength on every
				// call.
				if (configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo.IsChannelUsed)
				{
					return configurationService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo;
				}
				else
				{
					return new WavelengthInfo(SelectedSourceLaser.Wavelength, FiberCode.SingleMode, null);
				}
			}
		}




		// --------------------------------------------------
		// Source Form ! ------------------------

		public Laser SelectedSourceLaser
		{
			get
			{
				if (configurationService.MainConfiguration.CurrentModuleConfiguration != null)
				{
					return configurationService.MainConfiguration.CurrentModuleConfiguration.SourceModeParameters.SourceLaser;
				}
				return null;
			}
			set
			{
				configurationService.MainConfiguration.CurrentModuleConfiguration.SourceModeParameters.SourceLaser = value;
			}
		}

		public SourceModulationContainer SourceModulationContainer
		{
			get
			{
				// A new container is built from the four stored fields on each call, so edits take
				// effect only when assigned back through the setter.
				if (configurationService.MainConfiguration.CurrentModuleConfiguration != null)
				{
					SourceModeParameters smParameters = configurationService.MainConfiguration.CurrentModuleConfiguration.SourceModeParameters;
					return new SourceModulationContainer(smParameters.SourceModulation,
														 smParameters.SourceModulationValue,
														 smParameters.SourceBlinkModulation,
														 smParameters.SourceBlinkModulationValue);
				}
				return null;
			}

			set
			{
				if (configurationService.MainConfiguration.CurrentModuleConfiguration != null)
				{
					SourceModeParameters smParameters = configurationService.MainConfiguration.CurrentModuleConfiguration.SourceModeParameters;
					// SetModulation runs only if at least one of the four values differs; with no
					// current module configuration the assignment is ignored.
					if ((smParameters.SourceModulation != value.SourceModulation) ||
						(smParameters.SourceModulationValue != value.SourceModulationValue) ||
						(smParameters.SourceBlinkModulation != value.SourceBlinkModulation) ||
						(smParameters.SourceBlinkModulationValue != value.SourceBlinkModulationValue))
					{
						configurationService.MainConfiguration.CurrentModuleConfiguration.SourceModeParameters.SetModulation(value.SourceModulation,
																															 value.SourceModulationValue,
																															 value.SourceBlinkModulation,
																															 value.SourceBlinkModulationValue);
					}
				}
			}
		}


		protected virtual void OnSourceParametersCanBeModifiedByUserChanged(EventArgs e)
		{
			if (SourceParametersCanBeModifiedByUserChanged != null)
			{
				SourceParametersCanBeModifiedByUserChanged(this, e);
			}
		}
	}
}
