/*
 * Works out which optical channels and channel filters a laser's wavelength info supports, and
 * keeps the user's chosen filter valid. Each grid filter maps to a spacing in GHz that
 * GetChannelsXGHz applies to the wavelength info's channels; the favorites and 1310/1550 nm
 * macrobend filters select channels in other ways. The selected filter type is read and written
 * through the configuration service, and changing it raises SelectedFilterTypeChanged.
 * deactivateTryToKeepChannel is shared state that callers set around GetCompatibleChannels.
 * BuildPossibleChannelsList separately generates the candidate channel grid for a tunable or fixed
 * laser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Catalog.Otdr.Models;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Catalog.Otdr.Configurations;
using OtdrInstrumentSettingsValidator = Ralsanex.Otdr.Instrument.SettingsValidator;
using ChannelsFilterType = Ralsanex.Otdr.ChannelsFilterType;
using Convert = Ralsanex.Kernos.Convert;
using Ralsanex.TestFlow.NG.Optical.Plugin.Interfaces;
using Ralsanex.Otdr.Globalization;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;
using Ralsanex.TestFlow.NG.Optical.Plugin.Services.BaseServices;
using Ralsanex.Kernos.IO.RalleLix;

namespace Ralsanex.Catalog.Otdr.Services
{
	using Otdr = Ralsanex.Otdr;

	public class ChannelsManagerService
	{
		// XGHz base
		public const long StartFrequencyBaseGHz = 193100;

		public ChannelsManagerService()
		{
		}


		private IConfigurationCommonService cCSvc;
		/// <summary>
		/// Resolved from Context on first use and cached in cCSvc; a null result is requested again
		/// on the next access.
		/// </summary>
		private IConfigurationCommonService ConfigurationCommonService
		{
			get
			{
				if (cCSvc == null)
				{
					cCSvc = Context.Get<IConfigurationCommonService>();
				}
				return cCSvc;
			}
		}

		/// <summary>
		/// While true, the Favorites case of GetCompatibleChannels lists only real favorites and
		/// does not also keep the selected channel; callers set it just around that call and reset
		/// it after.
		/// </summary>
		private bool deactivateTryToKeepChannel;

		/// <summary>
		/// Raises FavoriteFilterStateChanged when a toggle changes whether any favorite exists,
		/// which decides whether GetCompatibleFilters offers Favorites. The count follows the
		/// channel's current IsFavorite: marked with a count of 1 means it is the first favorite,
		/// and unmarked with a count of 0 means it removed the last one.
		/// </summary>
		public void ValideIfFavoriteFilterStateMustChange(Ralsanex.Catalog.Otdr.Models.Instrument.WavelengthInfo wavelengthInfo, Ralsanex.Catalog.Otdr.Configurations.Channel modifiedChannelFavorite)
		{
			// forbid refinement of remembered channel filter type !!!
			deactivateTryToKeepChannel = true;

			int compatibleChannelsCount = GetCompatibleChannels(wavelengthInfo, ChannelsFilterType.Favorites).Count;
			deactivateTryToKeepChannel = false;

			bool favoriteFilterStateMustBeRaised = false;

			if (modifiedChannelFavorite.IsFavorite && compatibleChannelsCount == 1)
			{
				favoriteFilterStateMustBeRaised = true;
			}
			else if (!modifiedChannelFavorite.IsFavorite && compatibleChannelsCount == 0)
			{
				favoriteFilterStateMustBeRaised = true;
			}

			if (favoriteFilterStateMustBeRaised && (ChannelsManagerService.FavoriteFilterStateChanged != null))
			{
				ChannelsManagerService.FavoriteFilterStateChanged(this, null);
			}
		}

		public event EventHandler<EventArgs> SelectedFilterTypeChanged;
		/// <summary>
		/// Static, so subscribers hear it whichever instance raises it; the args are null.
		/// </summary>
		public static event EventHandler<EventArgs> FavoriteFilterStateChanged;

		/// <summary>
		/// Tunable lasers get channels from the first grid-aligned frequency up to MaximumFrequency
		/// in Resolution steps, each rounded to whole hertz. Fixed lasers get one channel per
		/// listed wavelength. Otherwise the collection is empty.
		/// </summary>
		public static ChannelCollection BuildPossibleChannelsList(OtdrInstrumentSettingsValidator.WavelengthInfo wavlengthInfo)
		{
			ChannelCollection possibleChannels = new ChannelCollection();

			if (wavlengthInfo.IsTunable)
			{
				int decimals = 0;

				double nearestFrequency = Convert.ToUnit(StartFrequencyBaseGHz, Unit.GHz, Unit.Hz)
					+ wavlengthInfo.MinimumFrequency;

				// Aligns the start so that 193100 GHz plus it is a multiple of Resolution.
				// Example: with Resolution 50 GHz and MinimumFrequency 191120 GHz, the sum 384220
				// leaves 20, so remainder becomes 30 and the first channel is at 191150 GHz.
				double remainder = nearestFrequency % wavlengthInfo.Resolution;
				if (!Otdr.Mathematics.DoubleCompare(0, remainder))
				{
					remainder = (wavlengthInfo.Resolution - remainder);
				}

				/* The correct laser wavelengh !!! (C or L band) */
				bool isCorrectDesiredWavelengh =
					((wavlengthInfo.MinimumFrequency / 1e9) < StartFrequencyBaseGHz)
						&& (StartFrequencyBaseGHz < (wavlengthInfo.MaximumFrequency / 1e9));

				double frequency = Otdr.Mathematics.RoundValue(System.Convert.ToDouble(wavlengthInfo.MinimumFrequency) + remainder, decimals);
				// Continues while frequency is not above the maximum, so a maximum that lands on
				// the grid is included.
				while (Otdr.Mathematics.DoubleCompareThreeWay(frequency, wavlengthInfo.MaximumFrequency) < 1)
				{
					string tmpmemoText = string.Empty;

					// Names are produced only when the tuning range straddles 193100 GHz;
					// otherwise every channel carries empty text.
					if (isCorrectDesiredWavelengh)
					{
						tmpmemoText = ChannelsManagerService.GetChannelName(frequency);
					}

					Ralsanex.Catalog.Otdr.Configurations.Channel possibleChannel = new Ralsanex.Catalog.Otdr.Configurations.Channel(frequency, tmpmemoText);
					possibleChannels.Add(possibleChannel);
					frequency = Otdr.Mathematics.RoundValue(frequency + wavlengthInfo.Resolution, decimals);
				}
			}
			else
				if (wavlengthInfo.Wavelengths != null && wavlengthInfo.Wavelengths.Count() > 0)
				{
					foreach (double wavelength in wavlengthInfo.Wavelengths)
					{
						string tmpmemoText = string.Empty;
						// Divides the speed of light by the wavelength in metres to get hertz.
						Ralsanex.Catalog.Otdr.Configurations.Channel possibleChannel = new Ralsanex.Catalog.Otdr.Configurations.Channel(299792458.0 / wavelength, tmpmemoText);
						possibleChannels.Add(possibleChannel);
					}
				}
			return possibleChannels;
		}

		/* Only used by Instrument.BuildPossibleChannelsList() !!! */
		public static string GetChannelName(double frequency)
		{
			// Divides by 100 GHz and subtracts 1900, with up to three decimals: 193.1 THz gives
			// "31" and 193.125 THz gives "31.25".
			return string.Format("{0,0:0.###}", (frequency / (100D * (1000 * 1000 * 1000.0))) - 1900.0);
		}

		/// <summary>
		/// If the stored filter is no longer offered, switches to 100 GHz when offered, else to the
		/// first offered filter; the switch raises SelectedFilterTypeChanged. It then clears the
		/// selected channel when that filter yields no channels.
		/// </summary>
		public void ValidateCurrentConfiguration(WavelengthInfo wavelengthInfo)
		{
			if (wavelengthInfo.IsChannelUsed)
			{
				List<ChannelsFilterType> compatibleFilters = GetCompatibleFilters(wavelengthInfo);
				if (!compatibleFilters.Contains(ConfigurationCommonService.SelectedChannelsFilterType))
				{
					if (!compatibleFilters.Contains(ChannelsFilterType.Frq_100GHz))
					{
						SelectedFilterType = compatibleFilters[0];
					}
					else
					{
						SelectedFilterType = (ChannelsFilterType.Frq_100GHz);
					}
				}

				// A selected non-favorite must not keep the Favorites list non-empty on its own.
				deactivateTryToKeepChannel = true;
				List<Ralsanex.Catalog.Otdr.Configurations.Channel> compatibleChannels = GetCompatibleChannels(wavelengthInfo, SelectedFilterType);
				deactivateTryToKeepChannel = false;

				if (compatibleChannels.Count == 0)
				{
					if (wavelengthInfo.SelectedChannel != null)
					{
						wavelengthInfo.SelectedChannel = null;
					}
				}
			}
		}

		/// <summary>
		/// Order: the fixed-laser filters, or the grid filters from finest to coarsest, then
		/// Favorites when any favorite lies on the laser's own resolution grid.
		/// </summary>
		public static List<ChannelsFilterType> GetCompatibleFilters(WavelengthInfo wavelengthInfo)
		{
			List<ChannelsFilterType> results = new List<ChannelsFilterType>();
			if (!wavelengthInfo.IsTunable)
			{
				results.Add(ChannelsFilterType.NonTunableChannels);
				if ((wavelengthInfo.Channels.Where(c => Otdr.Mathematics.DoubleCompare(Math.Round(Convert.ToUnit(c.Wavelength, Unit.m, Unit.nm), 0), 1310)
																	|| (Otdr.Mathematics.DoubleCompare(Math.Round(Convert.ToUnit(c.Wavelength, Unit.m, Unit.nm), 0), 1550))
																	)).Count() > 1
						)
				{
					results.Add(ChannelsFilterType.Macrobend_1310_1550);
				}
			}
			if (wavelengthInfo.IsTunable)
			{
				// A grid is offered when its spacing is at least the resolution: a 50 GHz
				// resolution gives 50, 100 and 200 GHz but not 25 GHz.
				if (Otdr.Mathematics.DoubleCompareThreeWay(Convert.ToUnit(25.0, Unit.GHz, Unit.Hz), ((double)wavelengthInfo.TunableResolution)) >= 0)
					results.Add(ChannelsFilterType.Frq_25GHz);
				if (Otdr.Mathematics.DoubleCompareThreeWay(Convert.ToUnit(50.0, Unit.GHz, Unit.Hz), ((double)wavelengthInfo.TunableResolution)) >= 0)
					results.Add(ChannelsFilterType.Frq_50GHz);
				if (Otdr.Mathematics.DoubleCompareThreeWay(Convert.ToUnit(100.0, Unit.GHz, Unit.Hz), ((double)wavelengthInfo.TunableResolution)) >= 0)
					results.Add(ChannelsFilterType.Frq_100GHz);
				if (Otdr.Mathematics.DoubleCompareThreeWay(Convert.ToUnit(200.0, Unit.GHz, Unit.Hz), ((double)wavelengthInfo.TunableResolution)) >= 0)
					results.Add(ChannelsFilterType.Frq_200GHz);
			}

			if (GetChannelsXGHz(wavelengthInfo,
				Convert.ToUnit(wavelengthInfo.TunableResolution,
				Unit.Hz, Unit.GHz)
				, true
				, false).Count > 0)
			{
				results.Add(ChannelsFilterType.Favorites);
			}
			return results;
		}

		/// <summary>
		/// Returns the first filter, in list order, whose channels contain the selected channel, or
		/// the enum default when none does.
		/// </summary>
		public Otdr.ChannelsFilterType GetCompatibleFilterTypeForSpecificChannel(ref List<Otdr.ChannelsFilterType> filterList, WavelengthInfo wavelengthInfo)
		{
			ChannelsFilterType rt = default(ChannelsFilterType);
			foreach (Otdr.ChannelsFilterType filterType in filterList)
			{
				List<Ralsanex.Catalog.Otdr.Configurations.Channel> channels = GetCompatibleChannels(wavelengthInfo, filterType);

				if (channels.Contains(wavelengthInfo.SelectedChannel))
				{
					rt = filterType;
					break;
				}
			}
			return rt;
		}

		/// <summary>
		/// Filter types without a case return null, not an empty list. Favorites keeps the selected
		/// channel only while the flag is clear and Favorites is already selected.
		/// </summary>
		public List<Ralsanex.Catalog.Otdr.Configurations.Channel> GetCompatibleChannels(WavelengthInfo wavelengthInfo, Otdr.ChannelsFilterType filterType)
		{
			switch (filterType)
			{
				case ChannelsFilterType.NonTunableChannels:
					return GetChannelsXGHz(wavelengthInfo, 0);

				case ChannelsFilterType.Frq_25GHz:
					return GetChannelsXGHz(wavelengthInfo, 25);

				case ChannelsFilterType.Frq_50GHz:
					return GetChannelsXGHz(wavelengthInfo, 50);

				case ChannelsFilterType.Frq_100GHz:
					return GetChannelsXGHz(wavelengthInfo, 100);

				case ChannelsFilterType.Frq_200GHz:
					return GetChannelsXGHz(wavelengthInfo, 200);

				case ChannelsFilterType.Favorites:
					return GetChannelsXGHz(wavelengthInfo, Convert.ToUnit(wavelengthInfo.TunableResolution, Unit.Hz, Unit.GHz)
					, true
					, !deactivateTryToKeepChannel && (this.SelectedFilterType == ChannelsFilterType.Favorites));

				case ChannelsFilterType.Macrobend_1310_1550:
					return wavelengthInfo.Channels.Where(c => Otdr.Mathematics.DoubleCompare(Math.Round(Convert.ToUnit(c.Wavelength, Unit.m, Unit.nm), 0), 1310)
															|| (Otdr.Mathematics.DoubleCompare(Math.Round(Convert.ToUnit(c.Wavelength, Unit.m, Unit.nm), 0), 1550))
															).ToList();
			}
			return null;
		}

		/// <summary>
		/// The preferred filter falls back to 100 GHz, then to the first entry. If it lacks the
		/// wavelength, the list is scanned backward, skipping Favorites. The first hit is returned;
		/// with no hit, the last filter visited is returned.
		/// </summary>
		public Otdr.ChannelsFilterType GetHighestFilterForChannel(List<Otdr.ChannelsFilterType> filterList,
																	double wavelengthToFind,
																	Otdr.ChannelsFilterType preferredFilter,
																	WavelengthInfo wavelengthInfo)
		{
			if (!filterList.Contains(preferredFilter))
			{
				preferredFilter = Otdr.ChannelsFilterType.Frq_100GHz;

				if (!filterList.Contains(Otdr.ChannelsFilterType.Frq_100GHz))
				{
					preferredFilter = filterList[0];
				}
			}
			Otdr.ChannelsFilterType rt = preferredFilter;

			// search for compatible channel => Favorite not used now !!!
			List<Ralsanex.Catalog.Otdr.Configurations.Channel> tmpList = null;
			if (preferredFilter == ChannelsFilterType.Favorites)
			{
				tmpList = GetChannelsXGHz(wavelengthInfo,
					Convert.ToUnit(wavelengthInfo.TunableResolution,
					Unit.Hz, Unit.GHz), true, false);
			}
			else
			{
				tmpList = GetCompatibleChannels(wavelengthInfo, preferredFilter);
			}
			if (FindChannel(tmpList, wavelengthToFind) == null)
			{
				for (int i = filterList.Count; i-- > 0; )
				{
					if (filterList[i] != Otdr.ChannelsFilterType.Favorites)
					{
						tmpList = GetCompatibleChannels(wavelengthInfo, filterList[i]);
						Ralsanex.Catalog.Otdr.Configurations.Channel foundChannel = FindChannel(tmpList, wavelengthToFind);
						rt = filterList[i];
						if (foundChannel != null)
						{
							break;
						}
					}
				}
			}
			return rt;
		}

		public Ralsanex.Catalog.Otdr.Configurations.Channel FindChannel(List<Ralsanex.Catalog.Otdr.Configurations.Channel> channels,
																	double wavelengthToFind)
		{
			foreach (Ralsanex.Catalog.Otdr.Configurations.Channel chan in channels)
				if (Otdr.Mathematics.DoubleCompare(chan.Wavelength, wavelengthToFind))
					return chan;
			return null;
		}

		private static List<Ralsanex.Catalog.Otdr.Configurations.Channel> GetChannelsXGHz(WavelengthInfo wavelengthInfo, double frequencyBaseGHz)
		{
			return GetChannelsXGHz(wavelengthInfo, frequencyBaseGHz, false, false);
		}

		/// <summary>
		/// A base of 0 disables the grid test. Otherwise 193100 is added to the channel's whole-GHz
		/// frequency before the modulo: with base 100, a channel at 193200 GHz gives 386300 and is
		/// kept, while 193225 GHz leaves 25 and passes only at base 25.
		/// </summary>
		private static List<Ralsanex.Catalog.Otdr.Configurations.Channel> GetChannelsXGHz(WavelengthInfo wavelengthInfo, double frequencyBaseGHz, bool onlyFavorite, bool tryToKeepSelectedFavorite)
		{
			List<Ralsanex.Catalog.Otdr.Configurations.Channel> result = new List<Ralsanex.Catalog.Otdr.Configurations.Channel>();
			bool hasFrequencyMustBeShown = false;

			// base !!!
			// (long) +0.1 Else? => Equal to floor() !!!
			long FREQUENCYBASE = ((long)(frequencyBaseGHz + 0.1));

			if (wavelengthInfo.Channels != null)
			{
				foreach (Ralsanex.Catalog.Otdr.Configurations.Channel channel in wavelengthInfo.Channels)
				{
					// (long) +0.1 Else? => Equal to floor() !!!
					long channelFrequencyBase = ((long)(Convert.ToUnit(channel.Frequency, Unit.Hz, Unit.GHz) + 0.1));

					// frequency - base.In other words, the remainder of frequency divided by base
					if (FREQUENCYBASE == 0 || ((StartFrequencyBaseGHz + channelFrequencyBase) % FREQUENCYBASE) == 0)
					{
						if (!onlyFavorite // all channels !!!
							|| channel.IsFavorite // only favorites !!!
							|| (tryToKeepSelectedFavorite && channel.Equals(wavelengthInfo.SelectedChannel))
							)
						{
							result.Add(channel);
							hasFrequencyMustBeShown |= channel.IsFrenquencyMustBeShown;
						}
					}
				}
			}


			// Input order is kept unless a kept channel has IsFrenquencyMustBeShown set; in that
			// case the result is sorted by ascending frequency.
			if (!hasFrequencyMustBeShown)
				return result;

			return result.OrderBy(channel => channel.Frequency).ToList();
		}

		/// <summary>
		/// The setter acts only on a real change. It holds deactivateTryToKeepChannel true while
		/// handlers run, so their Favorites lookups exclude a selected non-favorite channel.
		/// </summary>
		public Otdr.ChannelsFilterType SelectedFilterType
		{
			get { return ConfigurationCommonService.SelectedChannelsFilterType; }
			set
			{
				if (ConfigurationCommonService.SelectedChannelsFilterType != value)
				{
					deactivateTryToKeepChannel = true;
					ConfigurationCommonService.SelectedChannelsFilterType = value;
					OnSelectedFilterTypeChanged();
					deactivateTryToKeepChannel = false;
				}
			}
		}

		protected virtual void OnSelectedFilterTypeChanged()
		{
			if (SelectedFilterTypeChanged != null)
			{
				SelectedFilterTypeChanged(this, null);
			}
		}

		public static bool IsFilterTypeUsedToTestMacrobend(Otdr.ChannelsFilterType channelsFilterType)
		{
			return (channelsFilterType == Otdr.ChannelsFilterType.Macrobend_1310_1550);
		}
	}
}
