/*
 * Builds default threshold settings for OTDR analysis: a BasicThreshold for one wavelength with
 * fixed fail limits, and macrobend detection thresholds for pairs of wavelengths. The
 * WavelengthCollection overload turns non-tunable entries into a flat list of wavelengths, using
 * the ChannelsManagerService from the catalog context to expand entries that use channels. It then
 * hands that list to the List overload, which builds one threshold for each pair. The only state
 * involved is the service lookup; nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Otdr;
using Ralsanex.Catalog.Otdr.Services;
using Ottdr = Ralsanex.Otdr;
using Kernos = Ralsanex.Kernos;


namespace Ralsanex.Catalog.Otdr.Default
{

    /// <summary>
    /// Specifies the application default threshold.
    /// </summary>
    [CLSCompliant(false)]
    public static class DefaultThresholds
    {

        #region Indispensable Methodes

        /// <summary>
        /// Get the default threshold.
        /// </summary>
        /// <returns>Get the default threshold.</returns>
        public static Ottdr.Threshold.BasicThreshold CreateDefaultThreshold(double wavelength)
        {
            Ottdr.Threshold.BasicThreshold threshold = new Ottdr.Threshold.BasicThreshold();

            threshold.Wavelength = wavelength;

            // One template value is reused for every property, and its Fail is overwritten before
            // each assignment. Each property therefore takes the result of Clone() on the template
            // rather than the template itself.
            Kernos.Threshold.ThresholdValue threshValue = new Kernos.Threshold.ThresholdValue();

            threshValue.Applicable = true;

            threshValue.Fail = 0.75;
            threshold.ConnectorLoss = threshValue.Clone() as Kernos.Threshold.ThresholdValue;

            threshValue.Fail = 0.0004;
            threshold.FiberSectionAttenuation = threshValue.Clone() as Kernos.Threshold.ThresholdValue;

            threshValue.Fail = -40;
            threshold.Reflectance = threshValue.Clone() as Kernos.Threshold.ThresholdValue;

            threshValue.Fail = 0;
            threshold.SpanLength = threshValue.Clone() as Kernos.Threshold.ThresholdValue;

            threshValue.Fail = 20;
            threshold.SpanLoss = threshValue.Clone() as Kernos.Threshold.ThresholdValue;

            threshValue.Fail = 15;
            threshold.SpanOrl = threshValue.Clone() as Kernos.Threshold.ThresholdValue;

            threshValue.Fail = 0.3;
            threshold.SpliceLoss = threshValue.Clone() as Kernos.Threshold.ThresholdValue;


            // The only splitter type added has ratio 2 and a loss fail limit of 4.5.
            threshValue.Fail = 4.5;
            Ottdr.Threshold.SplitterThreshold splitterTh = new Ottdr.Threshold.SplitterThreshold();
            splitterTh.Ratio = 2;
            splitterTh.Loss = threshValue.Clone() as Kernos.Threshold.ThresholdValue;
            threshold.SplitterTypes.Add(splitterTh);

            return threshold;
        }

        public static MacrobendDetectionThresholdCollection CreateDefaultMacrobendDetectionThresholdsFromWavelengths(List<double> wavelengths)
        {
            MacrobendDetectionThresholdCollection thresholds = new MacrobendDetectionThresholdCollection();

            // Builds each pair with the first index lower than the second, in list order. For [a,
            // b, c]: i=0 gives (a,b) and (a,c), and i=1 gives (b,c). A list with fewer than two
            // wavelengths returns an empty collection, and duplicate wavelengths produce pairs of
            // equal values.
            for (int i = 0; i < wavelengths.Count - 1; i++)
            {
                for (int j = i; j < wavelengths.Count - 1; j++)
                {
                    MacrobendDetectionThreshold threshold = new MacrobendDetectionThreshold()
                    {
                        FirstWavelength = wavelengths[i],
                        SecondWavelength = wavelengths[j + 1],
                        Threshold = MacrobendDetectionThreshold.DefaultMacrobendDetectionThreshold
                    };
                    thresholds.Add(threshold);
                }
            }

            return thresholds;
        }

        public static MacrobendDetectionThresholdCollection CreateDefaultMacrobendDetectionThresholdsFromWavelengths(WavelengthCollection wavelengthCollection)
        {
            List<double> wavelengths = new List<double>();
            foreach (WavelengthInfo wavelength in wavelengthCollection)
            {
                var channelsManager = Ralsanex.Catalog.Context.Get<ChannelsManagerService>();
                // Tunable wavelengths are skipped entirely and contribute nothing to the pairs.
                if (!wavelength.IsTunable)
                {
                    if (wavelength.IsChannelUsed)
                    {
                        // When a channel is used, every compatible non-tunable channel's
                        // wavelength is added in place of the entry's own wavelength.
                        var channels = channelsManager.GetCompatibleChannels(wavelength, Ottdr.ChannelsFilterType.NonTunableChannels);
                        wavelengths.AddRange(channels.Select(c => c.Wavelength));
                    }
                    else
                    {
                        wavelengths.Add(wavelength.Wavelength);
                    }
                }
            }
            return CreateDefaultMacrobendDetectionThresholdsFromWavelengths(wavelengths);
        }

        #endregion
    }
}
