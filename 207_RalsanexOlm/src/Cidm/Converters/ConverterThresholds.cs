/*
 * Turns a measurement's OLM threshold settings into an iOlmThresholds object whose values are
 * formatted strings. GetThreshold uses the bidirectional measurement's thresholds when one is
 * given, otherwise the measurement's own, and returns null when they are missing or disabled. For
 * each link result it finds the OTDR threshold for that wavelength and fiber types and fills one
 * per-wavelength entry: element losses and reflectances, splitter ratios, named custom elements
 * and, for bidirectional data, matching unidirectional values from the A-to-B measurement. It then
 * adds monitoring deviations and the loss-budget delta. Two steps also write outside the result: a
 * coupler fallback can fill the source threshold's named coupler lists, and an applicable delta
 * sets a dynamic loss budget on the OpticalMeasurement.
 */
using System;
using System.Linq;
using Ralsanex.Framework.Olm;

using Kernos = Ralsanex.Kernos;
using Otdr = Ralsanex.Otdr;
using Olm = Ralsanex.Olm;
using System.Collections.Generic;

namespace Ralsanex.Olm.Cidm.Converters
{
    public class ConverterThresholds
    {
        /// <summary>
        /// When olmBidir is null, measurement supplies both the thresholds and the fiber types.
        /// When it is not null, olmBidir supplies the thresholds and its A-to-B measurement
        /// supplies the unidirectional values. The link results drive which wavelengths appear in
        /// the result. opticalMeasurement may be null; only the dynamic loss budget step reads it.
        /// </summary>
        public static iOlmThresholds GetThreshold(OpticalMeasurement opticalMeasurement, OlmMeasurement measurement, OlmBidirectionalMeasurement olmBidir, Ralsanex.Otdr.OtdrFormatter otdrFormatter, IFormatProvider numberFormatProvider, Ralsanex.Olm.LinkResult[] olmLinkResults)
        {
            Thresholds olmThresholds = GetOlmThresholds(measurement, olmBidir);

            // A missing or disabled threshold set yields null rather than an empty object, so
            // callers must handle a null result.
            if (olmThresholds == null || !olmThresholds.Enabled)
            {
                return null;
            }

            iOlmThresholds iOlmThresholds = new iOlmThresholds();

            // Null unless bidirectional thresholds exist. A null value turns off every
            // unidirectional lookup and the coupler fallback further down.
            Otdr.Threshold.BasicThresholdCollection otdrUnidirThresholds = GetOtdrUnidirThresholds(olmBidir);
            // The flag is true only when the measurement has no extra fiber types. It is passed to
            // the fiber-type update done for each wavelength.
            bool updateRequired = !TestConfigurationConverter.AreExtraFiberTypesPresent(measurement);

            // Per-wavelength entries come first. The monitoring and loss-budget steps that follow
            // only set top-level properties, so they do not depend on this loop.
            ProcessLinkResults(olmLinkResults, olmThresholds, measurement, otdrFormatter, numberFormatProvider, otdrUnidirThresholds, iOlmThresholds, updateRequired);

            ProcessMonitoringThresholds(olmThresholds, otdrFormatter, iOlmThresholds);

            ProcessLossBudgetThresholds(olmThresholds, measurement, opticalMeasurement, otdrFormatter, iOlmThresholds);

            return iOlmThresholds;
        }

        /// <summary>
        /// The bidirectional measurement takes precedence. When both arguments are given, the
        /// measurement's own thresholds are ignored here.
        /// </summary>
        private static Thresholds GetOlmThresholds(OlmMeasurement measurement, OlmBidirectionalMeasurement olmBidir)
        {
            if (olmBidir == null)
            {
                return measurement.Thresholds;
            }
            else
            {
                return olmBidir.Thresholds;
            }
        }

        private static Otdr.Threshold.BasicThresholdCollection GetOtdrUnidirThresholds(OlmBidirectionalMeasurement olmBidir)
        {
            // The A-to-B measurement's Thresholds object is read without a null check, so it must
            // exist whenever MeasurementAB does. An empty Bidir collection counts the same as a
            // missing one.
            if (olmBidir != null && olmBidir.MeasurementAB != null && olmBidir.MeasurementAB.Thresholds.Bidir != null && olmBidir.MeasurementAB.Thresholds.Bidir.Count > 0)
            {
                return olmBidir.MeasurementAB.Thresholds.Otdr;
            }
            return null;
        }


        private static void ProcessLinkResults(Ralsanex.Olm.LinkResult[] olmLinkResults, Thresholds olmThresholds, OlmMeasurement measurement, Ralsanex.Otdr.OtdrFormatter otdrFormatter, IFormatProvider numberFormatProvider, Otdr.Threshold.BasicThresholdCollection otdrUnidirThresholds, iOlmThresholds iOlmThresholds, bool updateRequired)
        {
            // olmLinkResults must not be null. Each result adds at most one wavelength entry.
            foreach (var item in olmLinkResults)
            {
                Otdr.FiberTypes fiberTypes = ThresholdsValidator.UpdateOlmMeasurementFiberType(updateRequired, olmThresholds, item.Wavelength, measurement.FiberTypes);
                // A result whose wavelength and fiber types match no threshold is skipped. The
                // output then has no entry for that wavelength.
                Otdr.Threshold.BasicThreshold waveThreshold = olmThresholds.Otdr.FindByWavelength(item.Wavelength, fiberTypes);
                if (waveThreshold != null)
                {
                    ProcessWaveThreshold(waveThreshold, item, otdrFormatter, numberFormatProvider, otdrUnidirThresholds, iOlmThresholds, measurement, fiberTypes);
                }
            }
        }

        /// <summary>
        /// The order of the steps matters. The unidirectional step runs last, so when it finds a
        /// match its first and last connector reflectances replace the ones set by
        /// SetAdditionalThresholds.
        /// </summary>
        private static void ProcessWaveThreshold(Otdr.Threshold.BasicThreshold waveThreshold, LinkResult item, Otdr.OtdrFormatter otdrFormatter, IFormatProvider numberFormatProvider, Otdr.Threshold.BasicThresholdCollection otdrUnidirThresholds, iOlmThresholds iOlmThresholds, OlmMeasurement measurement, Otdr.FiberTypes fiberTypes)
        {
            var linkItem = iOlmThresholds.ThresholdsPerWavelength.CreateWavelength((Otdr.Value.Wavelength)item.Wavelength, otdrFormatter.Wavelength);
            SetBasicThresholds(linkItem, waveThreshold, otdrFormatter);
            ProcessSplitterThresholds(linkItem, waveThreshold, numberFormatProvider, otdrFormatter);
            ProcessUnbalancedSplitterThresholds(linkItem, waveThreshold, numberFormatProvider, otdrFormatter);
            AddCustomElements(otdrFormatter, otdrUnidirThresholds, waveThreshold, linkItem);
            SetAdditionalThresholds(linkItem, waveThreshold, otdrFormatter);

            // This lookup uses the measurement's own OTDR thresholds, not the ones from olmBidir.
            // Its wavelength and fiber types become the key for the search in the A-to-B
            // collection.
            var unidir = GetUnidirThresholdsForBidir(measurement, item.Wavelength, fiberTypes);
            AddUnidirThresholds(otdrUnidirThresholds, unidir, linkItem, linkItem, otdrFormatter);
        }

        /// <summary>
        /// ThresholdCreator returns null for any missing source value, so each of these properties
        /// can stay null.
        /// </summary>
        private static void SetBasicThresholds(iOlmThresholdsPerWavelength linkItem, Otdr.Threshold.BasicThreshold waveThreshold, Otdr.OtdrFormatter otdrFormatter)
        {
            linkItem.SpliceLoss = ThresholdCreator.CreateLoss(waveThreshold.SpliceLoss, otdrFormatter.Loss);
            linkItem.ConnectorLoss = ThresholdCreator.CreateLoss(waveThreshold.ConnectorLoss, otdrFormatter.Loss);
            linkItem.ConnectorReflectance = ThresholdCreator.CreateReflectance(waveThreshold.Reflectance, otdrFormatter.Reflectance);
        }

        private static void ProcessSplitterThresholds(iOlmThresholdsPerWavelength linkItem, Otdr.Threshold.BasicThreshold waveThreshold, IFormatProvider numberFormatProvider, Otdr.OtdrFormatter otdrFormatter)
        {
            // Both splitter families go into the same SplitterThresholds list, the 1xN ones first.
            // A ratio of 32 gives "1:32" here and "2:32" on the next line, formatted with
            // numberFormatProvider.
            ProcessSplitterTypes(linkItem, waveThreshold.SplitterTypes, numberFormatProvider, otdrFormatter, "1:{0}");
            ProcessSplitterTypes(linkItem, waveThreshold.TwoByNSplitterTypes, numberFormatProvider, otdrFormatter, "2:{0}");
            linkItem.SplitterReflectance = ThresholdCreator.CreateReflectance(waveThreshold.SplitterReflectance, otdrFormatter.Reflectance);
        }

        private static void ProcessSplitterTypes(iOlmThresholdsPerWavelength linkItem, IEnumerable<Otdr.Threshold.SplitterThreshold> splitterTypes, IFormatProvider numberFormatProvider, Otdr.OtdrFormatter otdrFormatter, String ratioFormat)
        {
            foreach (Otdr.Threshold.SplitterThreshold splitterThres in splitterTypes)
            {
                iOlmCustomSplitterThreshold iOlmSplitterThreshold = new iOlmCustomSplitterThreshold
                {
                    Ratio = string.Format(numberFormatProvider, ratioFormat, splitterThres.Ratio),
                    Loss = ThresholdCreator.CreateLoss(splitterThres.Loss, otdrFormatter.Loss)
                };
                linkItem.SplitterThresholds.Add(iOlmSplitterThreshold);
            }
        }

        private static void ProcessUnbalancedSplitterThresholds(iOlmThresholdsPerWavelength linkItem, Otdr.Threshold.BasicThreshold waveThreshold, IFormatProvider numberFormatProvider, Otdr.OtdrFormatter otdrFormatter)
        {
            foreach (Otdr.Threshold.UnbalancedSplitterThreshold unbalancedSplitterThres in waveThreshold.UnbalancedSplitterTypes)
            {
                iOlmUnbalancedSplitterThreshold iOlmUnbalancedSplitterThreshold = CreateUnbalancedSplitterThreshold(unbalancedSplitterThres, numberFormatProvider, otdrFormatter);
                linkItem.UnbalancedSplitterThresholds.Add(iOlmUnbalancedSplitterThreshold);
            }
            linkItem.UnbalancedSplitterReflectance = ThresholdCreator.CreateReflectance(waveThreshold.UnbalancedSplitterReflectance, otdrFormatter.Reflectance);
        }

        /// <summary>
        /// The tap share is Ratio times 100, rounded with Math.Round's default round-half-to-even.
        /// For example, 0.05 gives tap 5 and thru 95, so the text is "5/95" with the tap share
        /// first. A ratio of 0.125 rounds 12.5 down to 12.
        /// </summary>
        private static iOlmUnbalancedSplitterThreshold CreateUnbalancedSplitterThreshold(Otdr.Threshold.UnbalancedSplitterThreshold unbalancedSplitterThres, IFormatProvider numberFormatProvider, Otdr.OtdrFormatter otdrFormatter)
        {
            int tapRatio = (int)Math.Round(unbalancedSplitterThres.Ratio * 100);
            int thruRatio = 100 - tapRatio;
            iOlmUnbalancedSplitterThreshold iOlmUnbalancedSplitterThreshold = new iOlmUnbalancedSplitterThreshold
            {
                SplitterRatio = string.Format(numberFormatProvider, "1:{0}", unbalancedSplitterThres.SplitterRatio),

                ThruTapRatio = string.IsNullOrEmpty(unbalancedSplitterThres.Tag) ? tapRatio.ToString() + "/" + thruRatio : string.Empty,
                UnbalancedSplitterName = unbalancedSplitterThres.Tag,
                TapLoss = ThresholdCreator.CreateLoss(unbalancedSplitterThres.TapLoss, otdrFormatter.Loss),
                ThruLoss = ThresholdCreator.CreateLoss(unbalancedSplitterThres.ThruLoss, otdrFormatter.Loss)
            };
            return iOlmUnbalancedSplitterThreshold;
        }

        /// <summary>
        /// These values apply to the link ends, switches and TAMs. The two reflectances set here
        /// may later be replaced by unidirectional values.
        /// </summary>
        private static void SetAdditionalThresholds(iOlmThresholdsPerWavelength linkItem, Otdr.Threshold.BasicThreshold waveThreshold, Otdr.OtdrFormatter otdrFormatter)
        {
            linkItem.FirstConnectorLoss = ThresholdCreator.CreateLoss(waveThreshold.FirstConnectorLoss, otdrFormatter.Loss);
            linkItem.LastConnectorLoss = ThresholdCreator.CreateLoss(waveThreshold.LastConnectorLoss, otdrFormatter.Loss);
            linkItem.FirstConnectorReflectance = ThresholdCreator.CreateReflectance(waveThreshold.FirstConnectorReflectance, otdrFormatter.Reflectance);
            linkItem.LastConnectorReflectance = ThresholdCreator.CreateReflectance(waveThreshold.LastConnectorReflectance, otdrFormatter.Reflectance);
            linkItem.FiberSectionAttenuation = ThresholdCreator.CreateAttenuation(waveThreshold.FiberSectionAttenuation, otdrFormatter.Attenuation);
            linkItem.SwitchLoss = ThresholdCreator.CreateLoss(waveThreshold.SwitchLoss, otdrFormatter.Loss);
            linkItem.TamLoss = ThresholdCreator.CreateLoss(waveThreshold.TamLoss, otdrFormatter.Loss);
        }

        private static void ProcessMonitoringThresholds(Thresholds olmThresholds, Otdr.OtdrFormatter otdrFormatter, iOlmThresholds iOlmThresholds)
        {
            // Without monitoring settings, Deviation is not assigned at all.
            if (olmThresholds.Monitoring != null)
            {
                iOlmThresholds.Deviation = new iOlmThresholdsDeviation
                {
                    LinkLoss = ThresholdCreator.CreateLoss(olmThresholds.Monitoring.LinkLossDeviation, otdrFormatter.Loss),
                    ElementLoss = ThresholdCreator.CreateLoss(olmThresholds.Monitoring.LossDeviation, otdrFormatter.Loss)
                };
            }
        }

        private static void ProcessLossBudgetThresholds(Thresholds olmThresholds, OlmMeasurement measurement, OpticalMeasurement opticalMeasurement, Otdr.OtdrFormatter otdrFormatter, iOlmThresholds iOlmThresholds)
        {
            // A missing budget or delta leaves LossBudgetDelta unassigned. The delta is converted
            // whether or not it is Applicable, but only an applicable delta triggers the dynamic
            // budget.
            if (olmThresholds.LossBudget != null && olmThresholds.LossBudget.Delta != null)
            {
                iOlmThresholds.LossBudgetDelta = ThresholdCreator.CreateLoss(olmThresholds.LossBudget.Delta, otdrFormatter.Loss);

                if (olmThresholds.LossBudget.Delta.Applicable)
                {
                    ProcessDynamicLossBudget(measurement, opticalMeasurement, olmThresholds, otdrFormatter);
                }
            }
        }


        /// <summary>
        /// This step writes to the OpticalMeasurement passed in, not to the iOlmThresholds being
        /// built. Nothing happens when the link has no most valuable HRD or when the
        /// OpticalMeasurement has no per-wavelength link thresholds.
        /// </summary>
        private static void ProcessDynamicLossBudget(OlmMeasurement measurement, OpticalMeasurement opticalMeasurement, Thresholds olmThresholds, Otdr.OtdrFormatter otdrFormatter)
        {
            LinkElementCollection.HrdOpticalPath mostValuableHrd = measurement.LinkElements.FirstMostValuableHrd;

            if (mostValuableHrd != null)
            {
                // The fail level is the HRD's loss budget plus the delta's fail value. For
                // example, a budget of 15 and a delta of 3 give a fail text for 18, formatted as a
                // loss.
                Threshold dynamicLossBudget = new Threshold
                {
                    Applicable = true,
                    Fail = new Otdr.Value.Loss(mostValuableHrd.Hrd.LossBudget + olmThresholds.LossBudget.Delta.Fail).ToString(otdrFormatter.Loss)
                };

                if (opticalMeasurement != null && opticalMeasurement.LinkThresholds != null && opticalMeasurement.LinkThresholds.ThresholdsPerWavelength != null)
                {
                    foreach (LinkThresholdsPerWavelength thresholdPerWavelength in opticalMeasurement.LinkThresholds.ThresholdsPerWavelength)
                    {
                        // Each wavelength receives its own Clone result rather than one shared
                        // instance.
                        thresholdPerWavelength.DynamicLossBudget = (Threshold)dynamicLossBudget.Clone();
                    }
                }
            }
        }

        /// <summary>
        /// The unidirectional variants are set only when the A-to-B collection holds a threshold
        /// with the same wavelength and fiber types. Otherwise the entry keeps its earlier values.
        /// </summary>
        static private void AddUnidirThresholds(Otdr.Threshold.BasicThresholdCollection otdrUnidirThresholds, Otdr.Threshold.BasicThreshold unidir, iOlmThresholdsPerWavelength thresholdsPerWavelength, iOlmThresholdsPerWavelength linkItem, Otdr.OtdrFormatter otdrFormatter)
        {
            Otdr.Threshold.BasicThreshold unidirThreshold = FindUnidirCorrespondingThresholds(otdrUnidirThresholds, unidir);

            if (unidirThreshold != null)
            {
                linkItem.ConnectorLossUnidir = ThresholdCreator.CreateLoss(unidirThreshold.ConnectorLoss, otdrFormatter.Loss);
                linkItem.FirstConnectorLossUnidir = ThresholdCreator.CreateLoss(unidirThreshold.FirstConnectorLoss, otdrFormatter.Loss);
                linkItem.LastConnectorLossUnidir = ThresholdCreator.CreateLoss(unidirThreshold.LastConnectorLoss, otdrFormatter.Loss);
                linkItem.SpliceLossUnidir = ThresholdCreator.CreateLoss(unidirThreshold.SpliceLoss, otdrFormatter.Loss);
                linkItem.FirstConnectorReflectance = ThresholdCreator.CreateReflectance(unidirThreshold.FirstConnectorReflectance, otdrFormatter.Reflectance);
                linkItem.LastConnectorReflectance = ThresholdCreator.CreateReflectance(unidirThreshold.LastConnectorReflectance, otdrFormatter.Reflectance);
            }
        }

        /// <summary>
        /// Custom elements are appended in a fixed order: connectors, couplers, splitters, splices.
        /// Splitters have no unidirectional step.
        /// </summary>
        private static void AddCustomElements(Otdr.OtdrFormatter otdrFormatter, Otdr.Threshold.BasicThresholdCollection otdrUnidirThresholds, Otdr.Threshold.BasicThreshold waveThreshold, iOlmThresholdsPerWavelength linkItem)
        {
            AddCustomElementConnector(otdrFormatter, otdrUnidirThresholds, waveThreshold, linkItem);
            AddCustomElementCoupler(otdrFormatter, otdrUnidirThresholds, waveThreshold, linkItem);
            AddCustomElementSplitter(otdrFormatter, waveThreshold, linkItem);
            AddCustomElementSplice(otdrFormatter, otdrUnidirThresholds, waveThreshold, linkItem);
        }

        private static void AddCustomElementConnector(Otdr.OtdrFormatter otdrFormatter, Otdr.Threshold.BasicThresholdCollection otdrUnidirThresholds, Otdr.Threshold.BasicThreshold waveThreshold, iOlmThresholdsPerWavelength linkItem)
        {
            // The result of the loss call is handed to the unidirectional helper, which also
            // receives the A-to-B collection. The reflectances are added after that.
            var connector = Converter.AddCustomElementThresholds(linkItem.CustomElements, waveThreshold.NamedConnectorLoss, otdrFormatter, LinkElementType.Connector.ToString(), Converter.OtdrValueType.Loss);
            Converter.AddUnidirConnectorLossCustomElementThresholds(otdrUnidirThresholds, connector, waveThreshold, otdrFormatter, LinkElementType.Connector.ToString(), Converter.OtdrValueType.Loss);
            Converter.AddCustomElementThresholds(linkItem.CustomElements, waveThreshold.NamedReflectance, otdrFormatter, LinkElementType.Connector.ToString(), Converter.OtdrValueType.Reflectance);
        }

        private static void AddCustomElementCoupler(Otdr.OtdrFormatter otdrFormatter, Otdr.Threshold.BasicThresholdCollection otdrUnidirThresholds, Otdr.Threshold.BasicThreshold waveThreshold, iOlmThresholdsPerWavelength linkItem)
        {
            // When bidirectional data exists and this threshold has no named coupler losses, the
            // first unidirectional threshold's coupler lists are used instead. They are assigned
            // into waveThreshold itself, so the source object keeps them after this call.
            // NamedCouplerLoss must not be null.
            if (otdrUnidirThresholds != null && otdrUnidirThresholds.Any() && !waveThreshold.NamedCouplerLoss.Any())
            {
                waveThreshold.NamedCouplerLoss = otdrUnidirThresholds.FirstOrDefault().NamedCouplerLoss;
                waveThreshold.NamedCouplerReflectance = otdrUnidirThresholds.FirstOrDefault().NamedCouplerReflectance;
            }

            var coupler = Converter.AddCustomElementThresholds(linkItem.CustomElements, waveThreshold.NamedCouplerLoss, otdrFormatter, LinkElementType.Coupler.ToString(), Converter.OtdrValueType.Loss);
            Converter.AddUnidirNamedCouplerLossCustomElementThresholds(otdrUnidirThresholds, coupler, waveThreshold, otdrFormatter, LinkElementType.Coupler.ToString(), Converter.OtdrValueType.Loss);
            Converter.AddCustomElementThresholds(linkItem.CustomElements, waveThreshold.NamedCouplerReflectance, otdrFormatter, LinkElementType.Coupler.ToString(), Converter.OtdrValueType.Reflectance);
        }

        private static void AddCustomElementSplitter(Otdr.OtdrFormatter otdrFormatter, Otdr.Threshold.BasicThreshold waveThreshold, iOlmThresholdsPerWavelength linkItem)
        {
            Converter.AddCustomElementThresholds(linkItem.CustomElements, waveThreshold.NamedSplitterLoss, otdrFormatter, LinkElementType.Splitter.ToString(), Converter.OtdrValueType.Loss);
            Converter.AddCustomElementThresholds(linkItem.CustomElements, waveThreshold.NamedSplitterReflectance, otdrFormatter, LinkElementType.Splitter.ToString(), Converter.OtdrValueType.Reflectance);
        }

        private static void AddCustomElementSplice(Otdr.OtdrFormatter otdrFormatter, Otdr.Threshold.BasicThresholdCollection otdrUnidirThresholds, Otdr.Threshold.BasicThreshold waveThreshold, iOlmThresholdsPerWavelength linkItem)
        {
            // Splices only get loss custom elements, with no reflectance list.
            var splice = Converter.AddCustomElementThresholds(linkItem.CustomElements, waveThreshold.NamedSpliceLoss, otdrFormatter, LinkElementType.Splice.ToString(), Converter.OtdrValueType.Loss);
            Converter.AddUnidirNamedSpliceLossCustomElementThresholds(otdrUnidirThresholds, splice, waveThreshold, otdrFormatter, LinkElementType.Splice.ToString(), Converter.OtdrValueType.Loss);
        }


        static private Otdr.Threshold.BasicThreshold FindUnidirCorrespondingThresholds(Otdr.Threshold.BasicThresholdCollection otdrUnidirThresholds, Otdr.Threshold.BasicThreshold unidir)
        {
            Otdr.Threshold.BasicThreshold unidirThreshold = null;
            // unidir is dereferenced only when the collection exists. Without bidirectional data,
            // the result is always null.
            if (otdrUnidirThresholds != null)
            {
                unidirThreshold = otdrUnidirThresholds.FindByWavelength(unidir.Wavelength, unidir.FiberTypes);
            }
            return unidirThreshold;
        }

        private static Otdr.Threshold.BasicThreshold GetUnidirThresholdsForBidir(OlmMeasurement olmData, double wavelength, Otdr.FiberTypes fiberTypes)
        {
            // The result can be null when the measurement has no threshold for this wavelength and
            // fiber types.
            Otdr.Threshold.BasicThreshold unidir = olmData.Thresholds.Otdr.FindByWavelength(wavelength, fiberTypes);
            return unidir;
        }
    }
}
