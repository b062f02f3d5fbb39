/*
 * Checks a test configuration data model and collects every problem found instead of stopping at
 * the first. A null model, or one without layers, yields a single error. Otherwise each layer must
 * set at least one threshold, and every pair of layers must be compatible, judged by EPON
 * standards or by detectors derived from threshold wavelengths. Validate returns true only when
 * nothing was collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Opm.TestConfigurations;
using Ralsanex.Ppm.Measurements;

namespace Ralsanex.Ppm.TestConfigurations.Validation
{
    public class TestConfigValidator
    {
        public static bool Validate(PpmTestConfigDataModel testConfig, out AggregateException aggregateException)
        {
            var exceptions = new List<Exception>();

            if (testConfig == null)
            {
                exceptions.Add(new NullTestConfigException());
            }
            else if (!IsComplete(testConfig))
            {
                exceptions.Add(new IncompleteTestConfigException());
            }
            else
            {
                // Each incomplete layer adds its own exception, so several can be reported at
                // once.
                foreach (var layer in testConfig.Layers)
                {
                    if (!IsComplete(layer, testConfig))
                    {
                        exceptions.Add(new IncompleteLayerConfigException(layer));
                    }
                }

                // Starting j at i + 1 checks each unordered pair once; three layers give three
                // checks and no layer is compared with itself.
                for (var i = 0; i < testConfig.Layers.Count; i++)
                {
                    for (var j = i + 1; j < testConfig.Layers.Count; j++)
                    {
                        var x = testConfig.Layers[i];
                        var y = testConfig.Layers[j];

                        if (!AreCompatible(x, y))
                        {
                            exceptions.Add(new IncompatibleLayerConfigsException(x, y));
                        }
                    }
                }
            }

            // Always assigned, even on success, when it holds no inner exceptions.
            aggregateException = new AggregateException(exceptions);
            return !exceptions.Any();
        }

        private static bool IsComplete(PpmTestConfigDataModel testConfig)
        {
            return testConfig.Layers != null && testConfig.Layers.Count > 0;
        }

        private static bool IsComplete(LayerConfigDataModel layerConfig, PpmTestConfigDataModel testConfig)
        {
            // A layer counts as complete when any one of the three thresholds is set.
            return layerConfig.DownstreamPowerThresholds != null ||
                layerConfig.DownstreamLossThresholds != null ||
                layerConfig.UpstreamPowerThresholds != null; // checking the upstream threshold
        }

        /// <summary>
        /// Compatible when one layer is EPON_10G_1G and the other EPON_1G or EPON_10G, or when both
        /// detector checks pass; for example, two non-EPON layers with 1490 downstream clash.
        /// </summary>
        internal static bool AreCompatible(LayerConfigDataModel x, LayerConfigDataModel y)
        {
            return AreEponCompatible(x, y) ||
                (AreDownstreamCompatible(x, y) && AreUpstreamCompatible(x, y));
        }

        private static bool AreEponCompatible(LayerConfigDataModel x, LayerConfigDataModel y)
        {
            return (x.Standard == LayerStandard.EPON_10G_1G &&
                (y.Standard == LayerStandard.EPON_1G || y.Standard == LayerStandard.EPON_10G)) ||
                ((x.Standard == LayerStandard.EPON_1G || x.Standard == LayerStandard.EPON_10G) &&
                y.Standard == LayerStandard.EPON_10G_1G);
        }

        private static bool AreDownstreamCompatible(LayerConfigDataModel x, LayerConfigDataModel y)
        {
            // Undefined on either side means no clash; only two layers mapping to the same defined
            // detector fail.
            return GetDownstreamDetector(x) == DownstreamDetector.Undefined ||
                GetDownstreamDetector(y) == DownstreamDetector.Undefined ||
                GetDownstreamDetector(x) != GetDownstreamDetector(y);
        }

        private static bool AreUpstreamCompatible(LayerConfigDataModel x, LayerConfigDataModel y)
        {
            return GetUpstreamDetector(x) == UpstreamDetector.Undefined ||
                GetUpstreamDetector(y) == UpstreamDetector.Undefined ||
                GetUpstreamDetector(x) != GetUpstreamDetector(y);
        }

        private static DownstreamDetector GetDownstreamDetector(LayerConfigDataModel layer)
        {
            // The power wavelength is preferred over the loss wavelength; with neither set the
            // value is 0, which maps to Undefined.
            return GetDownstreamDetector(layer.DownstreamPowerThresholds?.Wavelength ?? layer.DownstreamLossThresholds?.Wavelength ?? 0);
        }

        private static DownstreamDetector GetDownstreamDetector(int downstreamWavelength)
        {
            if (downstreamWavelength == 1490)
            {
                return DownstreamDetector.FourteenNinety;
            }
            else if (downstreamWavelength == 1550)
            {
                return DownstreamDetector.FifteenFifty;
            }
            else if (downstreamWavelength > 1577)
            {
                return DownstreamDetector.OverFifteenSeventySeven;
            }
            else
            {
                return DownstreamDetector.Undefined;
            }
        }

        private static UpstreamDetector GetUpstreamDetector(LayerConfigDataModel layer)
        {
            return GetUpstreamDetector(layer.UpstreamPowerThresholds?.Wavelength ?? 0);
        }

        private static UpstreamDetector GetUpstreamDetector(int upstreamWavelength)
        {
            if (upstreamWavelength == 1310)
            {
                return UpstreamDetector.ThirteenTen;
            }
            else if (upstreamWavelength > 0)
            {
                return UpstreamDetector.NotThirteenTen;
            }
            else
            {
                return UpstreamDetector.Undefined;
            }
        }
    }
}
