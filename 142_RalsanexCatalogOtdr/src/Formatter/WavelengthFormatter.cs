/*
 * Builds display strings for wavelengths taken from traces, channels and wavelength info. All
 * formatting goes through OtdrFormatter.CurrentFormatter.FormatWavelength. Each method picks the
 * arguments: a GHz or nm format, whether to pass a channel name and frequency, and an optional
 * reference label or port-mode suffix. WavelengthTitle also appends the formatted pulse of the
 * active trace.
 */
namespace Ralsanex.Catalog.Otdr.Formatter
{
	using System;
	using Ralsanex.Kernos;
	using Ralsanex.Kernos.Optical;
	using Ralsanex.Otdr;
	using Ralsanex.Catalog.Otdr.Configurations;
    using Ralsanex.Catalog.Otdr.Models.Instrument;

	public class WavelengthFormatter
	{
		/// <summary>
		/// Gets the "Wavelength" shown in the title bar.
		/// </summary>
		/// <param name="activeTracesFile">The active traces file.</param>
		/// <param name="isReferenceTracesFile">if set to <c>true</c> [is reference traces file].</param>
		/// <returns>"Wavelength" or "Wavelength (Reference)"</returns>
		public static string WavelengthTitle(TracesFile activeTracesFile, bool isReferenceTracesFile)
		{
			var tmpTitle = string.Empty;
			SinglePulseTrace spt = null;

			if (activeTracesFile != null)
			{
				// A bidirectional file takes its AB trace, and other files take ActiveTrace. If
				// the result is not a SinglePulseTrace, the title stays empty.
				TracesFileBidirectional bidirTrFile = activeTracesFile as TracesFileBidirectional;
				if (bidirTrFile != null)
				{
					spt = bidirTrFile.ActiveTraceAB as SinglePulseTrace;
				}
				else
				{
					spt = activeTracesFile.ActiveTrace as SinglePulseTrace;
				}
				if (spt != null)
				{
					// Reads the fiber code from the first physical fiber characteristic, so that
					// list must not be empty.
					FiberCode fiberCode = spt.PhysicalFiberCharacteristics[0].FiberCode;

					tmpTitle += FormatWavelength(spt, isReferenceTracesFile, fiberCode);
					// The pulse is appended only when positive, giving "<wavelength> - <pulse>".
					if (spt.Pulse > 0)
						tmpTitle = tmpTitle + " - " +
						           OtdrFormatter.CurrentFormatter.FormatPulse(spt.Pulse, true);
				}
			}
			return tmpTitle;
		}
		public static string FormatWavelength(SinglePulseTrace spt, bool isReferenceFile, FiberCode fiberCode)
		{
			// Tunable traces pass the channel name, exact frequency and exact wavelength in GHz
			// format. Other traces pass an empty name, 0 frequency and the nominal wavelength in
			// nm.
			string isReferenceLabel = isReferenceFile ? Ralsanex.Otdr.Globalization.Properties.Resources.REFERENCE_ABB : "";
			return OtdrFormatter.CurrentFormatter.FormatWavelength(
				isReferenceLabel,
				spt.TunableWavelength ? spt.ChannelName : string.Empty,
				spt.TunableWavelength ? spt.ExactFrequency : 0,
				spt.TunableWavelength ? spt.ExactWavelength : spt.Wavelength,
				spt.TunableWavelength ? OtdrFormatter.WavelengthFormat.GHz : OtdrFormatter.WavelengthFormat.nm,
				fiberCode,
				true);
		}

		public static string FormatWavelengthExactOrNot(WavelengthInfo waveInfo)
		{
			// The channel's wavelength is used when IsChannelUsed is set. The format follows
			// IsTunable, but no channel name or frequency is passed.
			return OtdrFormatter.CurrentFormatter.FormatWavelength(
				"",
				string.Empty,
				0,
				waveInfo.IsChannelUsed ? waveInfo.SelectedChannelWavelength : waveInfo.Wavelength,
				waveInfo.IsTunable ? OtdrFormatter.WavelengthFormat.GHz : OtdrFormatter.WavelengthFormat.nm,
				FiberCode.Unknown,
				true);

		}

        [CLSCompliant(false)]
        public static string FormatWavelength(Channel channel, bool useChannelName)
        {
            // Frequency and GHz format are used only when the channel flags that its frequency
            // must be shown.
            return OtdrFormatter.CurrentFormatter.FormatWavelength(
                "",
                useChannelName ? channel.ChannelName : string.Empty,
                channel.IsFrenquencyMustBeShown ? channel.Frequency : 0,
                channel.Wavelength,
                channel.IsFrenquencyMustBeShown ? OtdrFormatter.WavelengthFormat.GHz : OtdrFormatter.WavelengthFormat.nm,
                FiberCode.Unknown,
                true);
        }

        [CLSCompliant(false)]
        public static string FormatWavelength(WavelengthInfo waveInfo, bool useChannelName, Models.Instrument.PortMode usedPortMode)
        {
            // A selected channel takes precedence, and in that case no port-mode suffix is added.
            if (waveInfo.SelectedChannel != null)
            {
                return FormatWavelength(waveInfo.SelectedChannel, useChannelName);
            }
            else
            {
                string formattedWavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(
                "",
                string.Empty,
                0,
                waveInfo.Wavelength,
                OtdrFormatter.WavelengthFormat.nm,
                FiberCode.Unknown,
                true);
                string portModeString = GetFormatedPortMode(usedPortMode);
                // Port modes that map to an empty string leave the text without parentheses.
                if (!string.IsNullOrEmpty(portModeString))
                    formattedWavelength = formattedWavelength + " (" + portModeString + ")";
                return formattedWavelength;
            }
        }

        private static string GetFormatedPortMode(PortMode portMode)
        {
            switch (portMode)
            {
                case PortMode.MultiMode: return Ralsanex.Otdr.Globalization.Properties.Resources.PORT_MM;
                case PortMode.SingleMode: return Ralsanex.Otdr.Globalization.Properties.Resources.PORT_SM_DARK;
                case PortMode.SingleModeLive: return Ralsanex.Otdr.Globalization.Properties.Resources.PORT_SM_LIVE;
                // Any port mode other than the three listed yields an empty string.
                default: return "";
            }
        }
	}
}
