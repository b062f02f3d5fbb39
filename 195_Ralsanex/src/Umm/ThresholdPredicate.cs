using System;

namespace Ralsanex.Umm {
    /// <summary>
    /// Class of predicate used to search the threshold groups
    /// </summary>
    internal class ThresholdPredicate {

        /// <summary>
        /// Matches groups whose elements are all IPMThresholdElement, at any wavelength.
        /// </summary>
        public static readonly ThresholdPredicate PMThresholds = new ThresholdPredicate(typeof(Umm.PM.IPMThresholdElement));

        #region fields...

        private Type thresholdElementType;
        /// <summary>
        /// NaN means no wavelength filter; a null type means no type filter.
        /// </summary>
        private Double wavelength = Double.NaN;

        /// <summary>
        /// Constructor by type
        /// </summary>
        /// <param name="pThresholdElementType">threshold element type</param>
        public ThresholdPredicate(Type pThresholdElementType)
            : base() {

            thresholdElementType = pThresholdElementType;
        }

        /// <summary>
        /// Constructor by wavelength
        /// </summary>
        /// <param name="pWavelength">wavelength</param>
        public ThresholdPredicate(Double pWavelength)
           : base() {

            wavelength = pWavelength;
        }

        /// <summary>
        /// Constructor by type, wavelength
        /// </summary>
        /// <param name="pThresholdElementType">threshold element type</param>
        /// <param name="pWavelength">wavelength</param>
        public ThresholdPredicate(Type pThresholdElementType, Double pWavelength)
           : base() {
            thresholdElementType = pThresholdElementType;
            wavelength = pWavelength;
        }

        #endregion

        #region factory...

        /// <summary>
        /// Factory by type
        /// </summary>
        /// <param name="pThresholdElementType">threshold element type</param>
        /// <returns>predicate</returns>
        public static ThresholdPredicate Create(Type pThresholdElementType) {
            return new ThresholdPredicate(pThresholdElementType);
        }

        /// <summary>
        /// Factory by wavelength
        /// </summary>
        /// <param name="pWavelength">wavelength</param>
        /// <returns>predicate</returns>
        public static ThresholdPredicate Create(Double pWavelength) {
            return new ThresholdPredicate(pWavelength);
        }

        /// <summary>
        /// Factory by type, wavelength
        /// </summary>
        /// <param name="pThresholdElementType">threshold element type</param>
        /// <param name="pWavelength">wavelength</param>
        /// <returns>predicate</returns>
        public static ThresholdPredicate Create(Type pThresholdElementType, Double pWavelength) {
            return new ThresholdPredicate(pThresholdElementType, pWavelength);
        }

        #endregion

        #region public members...

        /// <summary>
        /// Check if given group satisfy the predicate
        /// </summary>
        /// <param name="pThresholdGroup">tested group</param>
        /// <returns>true if satified</returns>
        public Boolean MatchGroup(IThresholdGroup pThresholdGroup) {

            // The group fails as soon as any one element fails.
            foreach (IThresholdElement xThresholdElement in pThresholdGroup.Elements) {
                if (!MatchElement(xThresholdElement))
                    return false;
            }

            // An empty group never matches, even though no element failed.
            return (pThresholdGroup.Elements.Count > 0);
        }

        /// <summary>
        /// Check if given element satisfy the predicate
        /// </summary>
        /// <param name="pThresholdElement">tested element</param>
        /// <returns>true if satified</returns>
        public Boolean MatchElement(IThresholdElement pThresholdElement) {
            if (pThresholdElement == null)
                throw new ArgumentNullException("pThresholdElement");

            Boolean xMatch = true;

            if (xMatch && thresholdElementType != null)
                xMatch = thresholdElementType.IsAssignableFrom(pThresholdElement.GetType());

            if (xMatch && !Double.IsNaN(wavelength)) {
                var xThresholdElement = pThresholdElement as Olts.IOltsThresholdElement;
                // A wavelength filter rejects elements that are not IOltsThresholdElement.
                xMatch = xThresholdElement != null && IsSame(xThresholdElement.Wavelength, wavelength);
            }

            return xMatch;
        }

        #endregion

        #region utilities...

        /// <summary>
        /// Wavelengths in metres match within 1e-11, that is 0.01 nm; for example 1.31e-6 and
        /// 1.310005e-6 match.
        /// </summary>
        private static Boolean IsSame(Double pWavelength1, Double pWavelength2) {
            return ((pWavelength1 - 1e-11) <= pWavelength2)
                && ((pWavelength1 + 1e-11) >= pWavelength2);
        }

        #endregion
    }
}
