/*
 * Aligns the bidirectional thresholds of an OLM measurement with its OTDR thresholds for the same
 * wavelength and fiber types. CorrectBidirThresholds walks each bidirectional threshold, finds its
 * OTDR counterpart and passes the pair to CorrectThresholds. CorrectThresholds covers single
 * reflectance values, splitter loss tables and named thresholds. Every leaf comparison goes
 * through CorrectThresholdValue, which copies the OTDR Applicable and Fail settings onto the
 * bidirectional value. One flag, shared by ref, records whether anything changed, and the public
 * method returns it.
 */
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.FastReporter.iOLM.Classes
{
    internal static class BidirThresholdsCorrector
    {
        /// <summary>
        /// Returns false at once when the measurement has no thresholds or no bidirectional list.
        /// Otherwise it returns true only if at least one value was changed.
        /// </summary>
        public static bool CorrectBidirThresholds(OlmMeasurement olmMeasure)
        {
            if (olmMeasure.Thresholds?.Bidir == null)
                return false;

            // Passed by ref through every helper, which only ever sets it to true, so one change
            // anywhere makes the method return true.
            bool isModified = false;
            foreach (var bidirThreshold in olmMeasure.Thresholds.Bidir)
            {
                // A bidirectional threshold with no OTDR entry for its wavelength and fiber types
                // is left unchanged.
                var otdrThreshold = olmMeasure.Thresholds.Otdr.FindByWavelength(bidirThreshold.Wavelength, bidirThreshold.FiberTypes);
                if (otdrThreshold != null)
                {
                    CorrectThresholds(otdrThreshold, bidirThreshold, ref isModified);
                }
            }
            return isModified;
        }
        /// <summary>
        /// The OTDR side is the source in every call. The collection helpers take the bidirectional
        /// collection first and the OTDR one second, the reverse of this method's parameter order.
        /// </summary>
        private static void CorrectThresholds(BasicThreshold otdrThreshold, BasicThreshold bidirThreshold, ref bool isModified)
        {
            CorrectThresholdValue(otdrThreshold.FirstConnectorReflectance, bidirThreshold.FirstConnectorReflectance, ref isModified);
            CorrectThresholdValue(otdrThreshold.LastConnectorReflectance, bidirThreshold.LastConnectorReflectance, ref isModified);
            CorrectThresholdValue(otdrThreshold.Reflectance, bidirThreshold.Reflectance, ref isModified);

            CorrectThresholdValue(otdrThreshold.SplitterReflectance, bidirThreshold.SplitterReflectance, ref isModified);
            CorrectThresholdValue(otdrThreshold.UnbalancedSplitterReflectance, bidirThreshold.UnbalancedSplitterReflectance, ref isModified);

            // Splitter loss entries are paired by ratio, for both the 1:N and 2:N tables.
            CorrectSplitterLossThresholds(bidirThreshold.SplitterTypes, otdrThreshold.SplitterTypes, ref isModified);
            CorrectSplitterLossThresholds(bidirThreshold.TwoByNSplitterTypes, otdrThreshold.TwoByNSplitterTypes, ref isModified);
            // Unbalanced splitter entries are paired on ratio, splitter ratio and tag together.
            CorrectUnbalancedSplitterLossThresholds(bidirThreshold.UnbalancedSplitterTypes, otdrThreshold.UnbalancedSplitterTypes, ref isModified);

            CorrectNamedThresholds(bidirThreshold.NamedReflectance, otdrThreshold.NamedReflectance, ref isModified);
            CorrectNamedThresholds(bidirThreshold.NamedCouplerReflectance, otdrThreshold.NamedCouplerReflectance, ref isModified);
            CorrectNamedThresholds(bidirThreshold.NamedSplitterLoss, otdrThreshold.NamedSplitterLoss, ref isModified);
            CorrectNamedThresholds(bidirThreshold.NamedSplitterReflectance, otdrThreshold.NamedSplitterReflectance, ref isModified);
            CorrectNamedThresholds(bidirThreshold.NamedUnbalancedSplitterLoss, otdrThreshold.NamedUnbalancedSplitterLoss, ref isModified);
            CorrectNamedThresholds(bidirThreshold.NamedUnbalancedSplitterReflectance, otdrThreshold.NamedUnbalancedSplitterReflectance, ref isModified);
        }
        /// <summary>
        /// Each bidirectional entry is paired with the OTDR entry of the same name, and names
        /// missing from the OTDR collection are skipped.
        /// </summary>
        private static void CorrectNamedThresholds(NamedThresholdCollection bidirNamedThresholdCollection, NamedThresholdCollection otdrNamedThresholdCollection, ref bool isModified)
        {
            foreach (var bidirNamedThreshold in bidirNamedThresholdCollection)
            {
                var otdrthreshold = otdrNamedThresholdCollection.FindThreshold(bidirNamedThreshold.Name);
                if (otdrthreshold != null)
                {
                    CorrectThresholdValue(otdrthreshold, bidirNamedThreshold.Value, ref isModified);
                }
            }
        }

        private static void CorrectSplitterLossThresholds(SplitterThresholdCollection bidirSplitterThresholdCollection, SplitterThresholdCollection otdrSplitterThresholdCollection, ref bool isModified)
        {
            foreach (var bidirSplitterThreshold in bidirSplitterThresholdCollection)
            {
                var otdrThreshold = otdrSplitterThresholdCollection.FindByRatio(bidirSplitterThreshold.Ratio);
                if (otdrThreshold != null)
                {
                    CorrectThresholdValue(otdrThreshold.Loss, bidirSplitterThreshold.Loss, ref isModified);
                }
            }
        }

        private static void CorrectUnbalancedSplitterLossThresholds(UnbalancedSplitterThresholdCollection bidirUnbalancedSplitterThresholdCollection, UnbalancedSplitterThresholdCollection otdrUnbalancedSplitterThresholdCollection, ref bool isModified)
        {
            foreach (var bidirUnbalancedSplitterThreshold in bidirUnbalancedSplitterThresholdCollection)
            {
                var otdrThreshold = otdrUnbalancedSplitterThresholdCollection.FindByRatio(bidirUnbalancedSplitterThreshold.Ratio, bidirUnbalancedSplitterThreshold.SplitterRatio, bidirUnbalancedSplitterThreshold.Tag);
                if (otdrThreshold != null)
                {
                    // Both tap and thru loss are aligned for each matched entry.
                    CorrectThresholdValue(otdrThreshold.TapLoss, bidirUnbalancedSplitterThreshold.TapLoss, ref isModified);
                    CorrectThresholdValue(otdrThreshold.ThruLoss, bidirUnbalancedSplitterThreshold.ThruLoss, ref isModified);
                }
            }
        }

        /// <summary>
        /// Applicable and Fail are checked separately, so either can change without the other. For
        /// example, a bidirectional Fail of 0.5 against an OTDR Fail of 0.3 becomes 0.3 and sets
        /// the flag, while matching Applicable values are left as they are.
        /// </summary>
        private static void CorrectThresholdValue(ThresholdValue otdrThresholdValue, ThresholdValue bidirThresholdValue, ref bool isModified)
        {
            // With no OTDR value there is nothing to align to, and the flag is not touched.
            if (otdrThresholdValue == null)
                return;

			// If there is no bidirectional limit, copy it from the OTDR one.
            if (bidirThresholdValue == null)
            {
                bidirThresholdValue = (ThresholdValue)otdrThresholdValue.Clone();
                isModified = true;
            }

            if (bidirThresholdValue.Applicable != otdrThresholdValue.Applicable)
            {
                bidirThresholdValue.Applicable = otdrThresholdValue.Applicable;
                isModified = true;
            }
            if (bidirThresholdValue.Fail != otdrThresholdValue.Fail)
            {
                bidirThresholdValue.Fail = otdrThresholdValue.Fail;
                isModified = true;
            }
        }
    }
}
