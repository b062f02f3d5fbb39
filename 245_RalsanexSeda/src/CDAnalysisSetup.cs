/*
 * Settings for a chromatic dispersion analysis: index of refraction, a reference and a secondary
 * wavelength in metres, an O-band flag, a fit equation choice and flags for raw data and
 * length-only analysis. Several flags are nullable, so a caller can tell "not given" apart from
 * false.
 */
using System;

namespace Ralsanex.Seda
{
    [Serializable]
    public class CDAnalysisSetup : ICloneable
    {
        #region Constructor

        public CDAnalysisSetup()
        {
        }

        /// <summary>
        /// Defaults to 1550 nm for the reference wavelength, 1625 nm for the secondary wavelength,
        /// the O band enabled, no fit and a full analysis rather than fiber length only.
        /// </summary>
        public CDAnalysisSetup(double? ior, bool? keepRawData, bool? fiberLengthOnly = false, double referenceWavelength = 1550e-9,
            bool? oBand = true, CDEquationFit fit = CDEquationFit.None, double secondaryWavelength = 1625e-9)
        {
            ReferenceWavelength = referenceWavelength;
            SecondaryWavelength = secondaryWavelength;
            Ior = ior;
            KeepRawData = keepRawData;
            OBand = oBand;
            Fit = fit;
            FiberLengthOnly = fiberLengthOnly;
        }

        #endregion

        #region Properties

        public double? Ior
        {
            get;
            set;
        }

        /// <summary>
        /// This property has no setter, so only the constructor can assign it. After the
        /// parameterless constructor it stays null, and clones carry the value over unchanged.
        /// </summary>
        public bool? KeepRawData
        {
            get;
        }

        public bool? FiberLengthOnly
        {
            get;
            set;
        }

        public double ReferenceWavelength
        {
            get;
            set;
        }

        public double SecondaryWavelength
        {
            get;
            set;
        }

        public bool? OBand
        {
            get;
            set;
        }

        public CDEquationFit Fit
        {
            get;
            set;
        }
        #endregion

        #region Methods

        public object Clone()
        {
            var clone = (CDAnalysisSetup)MemberwiseClone();

            return clone;
        }
        #endregion
    }
}
