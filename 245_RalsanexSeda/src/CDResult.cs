/*
 * Holds one wavelength's measured dispersion, dispersion slope and coefficient, and grades each
 * against a WavelengthThreshold into a MeasureState. ComputePassFail runs the three graders. Each
 * one resets its own state to Default and returns early when its value is null. Otherwise it
 * compares the value, rounded to a fixed precision, against the enabled minimum and maximum,
 * grading a value just outside a limit but within that quantity's uncertainty as Uncertain rather
 * than Fail. The three gradings read and write separate fields, so their order does not matter.
 */
using System;
using Ralsanex.Kernos;

namespace Ralsanex.Seda
{
    [Serializable]
    public class CDResult : ICloneable
    {
        private double? wavelength;
        private double? dispersionSlope;
        private MeasureState? dispersionSlopeState;
        /// <summary>
        /// Only this state starts at Fail; the other two start null, so before ComputeDispersion
        /// runs, a result reads as failing dispersion with no grade for the others.
        /// </summary>
        private MeasureState? dispersionState = MeasureState.Fail;
        private double? dispersion;
        private double? coefficient;
        private MeasureState? coefficientState;

        public CDResult()
        {
        }

        public virtual object Clone()
        {
            var clone = (CDResult)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Returns 8 for any version string; the graders use it as the number of decimal places
        /// passed to Math.Round.
        /// </summary>
        public int CoefficientPrecision(string OriginalProductVersion)
        {
            return 8;
        }

        /// <summary>
        /// Width of the band just outside each coefficient limit that is graded Uncertain; it is
        /// 5e-08 for any version string.
        /// </summary>
        public double CoefficientUncertainty(string OriginalProductVersion)
        {
            return 5e-08;
        }
        
        /// <summary>
        /// Returns 0, so dispersion has no uncertain band: a value beyond a limit fails outright.
        /// </summary>
        public double DispersionUncertainty(string OriginalProductVersion)
        {
            return 0.0;
        }
        
        public int DispersionPrecision(string OriginalProductVersion)
        {
            return 10;
        }

        /// <summary>
        /// Also 0, so dispersion slope likewise only passes or fails at each limit.
        /// </summary>
        public double DispersionSlopeUncertainty(string OriginalProductVersion)
        {
            return 0.0;
        }

        public int DispersionSlopePrecision(string OriginalProductVersion)
        {
            return 10;
        }

        /// <summary>
        /// Nothing to copy: every field is a nullable value, so MemberwiseClone already gives an
        /// independent copy.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        public void ComputePassFail(WavelengthThreshold wavelengthThreshold, string originalProductVersion)
        {
            // Only the coefficient grading uses the caller's version string; the two dispersion
            // gradings pass their own fixed string to the precision and uncertainty methods.
            ComputeCoefficient(wavelengthThreshold, originalProductVersion);
            ComputeDispersion(wavelengthThreshold);
            ComputeDispersionSlope(wavelengthThreshold);
        }

        public void ComputeDispersionSlope(WavelengthThreshold wavelengthThreshold)
        {
            // Reset first, so a missing slope is graded Default instead of keeping a grade from an
            // earlier call.
            DispersionSlopeState = MeasureState.Default;
            if (!DispersionSlope.HasValue)
                return;
            // Rounding both the value and each limit to the same number of decimals means
            // differences beyond that place cannot change the grade; with precision 10,
            // 0.12345678904 and a limit of 0.1234567890 compare equal.
            var value = Math.Round(DispersionSlope.Value, DispersionSlopePrecision("ZA"));
            if (
                wavelengthThreshold?.DispersionSlopeMinEnabled != null &&
                wavelengthThreshold.DispersionSlopeMinEnabled.Value)
            {
                if (value >= Math.Round(wavelengthThreshold.DispersionSlopeMin.Value, DispersionSlopePrecision("ZA")))
                {
                    DispersionSlopeState = MeasureState.Pass;
                }
                else if (value >= Math.Round(wavelengthThreshold.DispersionSlopeMin.Value - DispersionSlopeUncertainty("ZA"), DispersionSlopePrecision("ZA")))
                {
                    DispersionSlopeState = MeasureState.Uncertain;
                }
                else
                {
                    DispersionSlopeState = MeasureState.Fail;
                    // A failed minimum ends the grading, so the maximum is never checked for such
                    // a value.
                    return;
                }
            }
            // With no enabled maximum, the grade from the minimum stands, or Default if the
            // minimum was disabled too.
            if (wavelengthThreshold?.DispersionSlopeMaxEnabled == null ||
                !wavelengthThreshold.DispersionSlopeMaxEnabled.Value) return;
            if (value <= Math.Round(wavelengthThreshold.DispersionSlopeMax.Value, DispersionSlopePrecision("ZA")))
            {
                if (DispersionSlopeState != MeasureState.Uncertain)
                {
                    DispersionSlopeState = MeasureState.Pass;
                    return;
                }
            }
            if (value <= Math.Round(wavelengthThreshold.DispersionSlopeMax.Value + DispersionSlopeUncertainty("ZA"), DispersionSlopePrecision("ZA")))
            {
                DispersionSlopeState = MeasureState.Uncertain;
            }
            else
            {
                DispersionSlopeState = MeasureState.Fail;
            }
        }

        public void ComputeCoefficient(WavelengthThreshold wavelengthThreshold, string originalProductVersion)
        {
            CoefficientState = MeasureState.Default;
            if (!Coefficient.HasValue)
                return;
            var value = Math.Round(Coefficient.Value, CoefficientPrecision(originalProductVersion));
            if (
                wavelengthThreshold?.CoefficientMinEnabled != null &&
                wavelengthThreshold.CoefficientMinEnabled.Value)
            {
                // Example with precision 8 and uncertainty 5e-08: against a minimum of 1e-06,
                // 1e-06 and above pass, 9.7e-07 is Uncertain because it is at least 9.5e-07, and
                // 9.4e-07 fails.
                if (value >= Math.Round(wavelengthThreshold.CoefficientMin.Value, CoefficientPrecision(originalProductVersion)))
                {
                    CoefficientState = MeasureState.Pass;
                }
                else if (value >= Math.Round(wavelengthThreshold.CoefficientMin.Value - CoefficientUncertainty(originalProductVersion), CoefficientPrecision(originalProductVersion)))
                {
                    CoefficientState = MeasureState.Uncertain;
                }
                else
                {
                    CoefficientState = MeasureState.Fail;
                    return;
                }
            }
            if (wavelengthThreshold?.CoefficientMaxEnabled == null ||
                !wavelengthThreshold.CoefficientMaxEnabled.Value) return;
            if (value <= Math.Round(wavelengthThreshold.CoefficientMax.Value, CoefficientPrecision(originalProductVersion)))
            {
                // If the minimum already gave Uncertain, a value under the maximum skips this
                // Pass, and the next test, which it also meets, keeps it Uncertain.
                if (CoefficientState != MeasureState.Uncertain)
                {
                    CoefficientState = MeasureState.Pass;
                    return;
                }
            }
            // Reached when the value is above the maximum or was Uncertain at the minimum; with a
            // maximum of 2e-06, 2.03e-06 is within 2.05e-06 and so Uncertain, while 2.06e-06
            // fails.
            if (value <= Math.Round(wavelengthThreshold.CoefficientMax.Value + CoefficientUncertainty(originalProductVersion), CoefficientPrecision(originalProductVersion)))
            {
                CoefficientState = MeasureState.Uncertain;
            }
            else
            {
                CoefficientState = MeasureState.Fail;
            }
        }

        public void ComputeDispersion(WavelengthThreshold wavelengthThreshold)
        {
            DispersionState = MeasureState.Default;
            if (!Dispersion.HasValue)
                return;
            // Rounded to 10 decimals like the slope; with DispersionUncertainty at 0, both
            // Uncertain tests below compare against the same limit as the Pass test, so the grade
            // ends as Pass, Fail or Default.
            var value = Math.Round(Dispersion.Value, DispersionPrecision("ZA"));
            if (
                wavelengthThreshold?.DispersionMinEnabled != null &&
                wavelengthThreshold.DispersionMinEnabled.Value)
            {
                if (value >= Math.Round(wavelengthThreshold.DispersionMin.Value, DispersionPrecision("ZA")))
                {
                    DispersionState = MeasureState.Pass;
                }
                else if (value >= Math.Round(wavelengthThreshold.DispersionMin.Value - DispersionUncertainty("ZA"), DispersionPrecision("ZA")))
                {
                    DispersionState = MeasureState.Uncertain;
                }
                else
                {
                    DispersionState = MeasureState.Fail;
                    return;
                }
            }
            if (wavelengthThreshold?.DispersionMaxEnabled == null ||
                !wavelengthThreshold.DispersionMaxEnabled.Value) return;
            if (value <= Math.Round(wavelengthThreshold.DispersionMax.Value, DispersionPrecision("ZA")))
            {
                if (DispersionState != MeasureState.Uncertain)
                {
                    DispersionState = MeasureState.Pass;
                    return;
                }
            }
            if (value <= Math.Round(wavelengthThreshold.DispersionMax.Value + DispersionUncertainty("ZA"), DispersionPrecision("ZA")))
            {
                DispersionState = MeasureState.Uncertain;
            }
            else
            {
                DispersionState = MeasureState.Fail;
            }
        }

        public double? Wavelength
        {
            get { return wavelength; }
            set { wavelength = value; }
        }

        public double? DispersionSlope
        {
            get { return dispersionSlope; }
            set { dispersionSlope = value; }
        }

        public double? Dispersion
        {
            get { return dispersion; }
            set { dispersion = value; }
        }

        public double? Coefficient
        {
            get { return coefficient; }
            set { coefficient = value; }
        }

        public MeasureState? CoefficientState
        {
            get { return coefficientState; }
            set { coefficientState = value; }
        }

        public MeasureState? DispersionState
        {
            get { return dispersionState; }
            set { dispersionState = value; }
        }

        public MeasureState? DispersionSlopeState
        {
            get
            {
                return dispersionSlopeState;
            }
            set
            {
                dispersionSlopeState = value;
            }
        }

        public override string ToString()
        {
            // Null values format as empty text in this string.
            return string.Format("Wavelength: {0} nm, Dispersion: {1} ps/nm, Dispersion Slope: {2} ps/nm^2, Coefficient: {3}", Wavelength, Dispersion, DispersionSlope, Coefficient);
        }
    }
}
