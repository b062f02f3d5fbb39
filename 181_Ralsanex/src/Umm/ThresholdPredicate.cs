using System;
using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm
{
    /// <summary>
    /// A predicate which selects threshold or threshold elements based on type or wavelength.
    /// </summary>
    /// <example>
    /// <code lang="cs">
    /// ThresholdPredicate predicate = ThresholdPredicate.Create(typeof(PM.IPMThresholdElement));
    /// ThresholdPredicate predicate2 = ThresholdPredicate.Create(typeof(Olts.IOltsThresholdElement), 1550.0F);
     ///</code>
    ///</example>
    public class ThresholdPredicate
    {
        private Type thresholdElementType;
        /// <summary>
        /// NaN means no wavelength filter; any other value, including 0, turns the filter on.
        /// </summary>
        private double wavelength = Double.NaN;
        /// <summary>
        /// Create a new <see cref="ThresholdPredicate" /> object which tests for a particular threshold element type.
        /// </summary>
        /// <param name="pThresholdElementType">A <see cref="Type" /> object with which to test.</param>
        public ThresholdPredicate(Type pThresholdElementType)
        {
            // Wavelength stays NaN here, so only the type is tested.
            thresholdElementType = pThresholdElementType;
        }

        /// <summary>
        /// Create a new <see cref="ThresholdPredicate" /> object which tests for a particular wavelength.
        /// </summary>
        /// <param name="pWavelength">A wavelength with which to test.</param>
        public ThresholdPredicate(double pWavelength)
        {
            // Element type stays null here, so any threshold element type passes the type test.
            wavelength = pWavelength;
        }

        /// <summary>
        /// Create a new <see cref="ThresholdPredicate" /> object which tests for a particular threshold element type and wavelength.
        /// </summary>
        /// <param name="pThresholdElementType">A <see cref="Type" /> object with which to test.</param>
        /// <param name="pWavelength">A wavelength with which to test.</param>
        public ThresholdPredicate(Type pThresholdElementType, double pWavelength)
        {
            thresholdElementType = pThresholdElementType;
            wavelength = pWavelength;
        }

        /// <summary>
        /// Create a new <see cref="ThresholdPredicate" /> object which tests for a particular threshold element type.
        /// </summary>
        /// <param name="pThresholdElementType">A <see cref="Type" /> object with which to test.</param>
        /// <returns>A new <see cref="ThresholdPredicate" /> instance.</returns>
        public static ThresholdPredicate Create(Type pThresholdElementType)
        {
            return new ThresholdPredicate(pThresholdElementType);
        }

        /// <summary>
        /// Create  a new <see cref="ThresholdPredicate" /> object which tests for a particular wavelength.
        /// </summary>
        /// <param name="pWavelength">A wavelength with which to test.</param>
        /// <returns>A new <see cref="ThresholdPredicate" /> instance.</returns>
        public static ThresholdPredicate Create(double pWavelength)
        {
            return new ThresholdPredicate(pWavelength);
        }

        /// <summary>
        /// Create a new <see cref="ThresholdPredicate" /> object which tests for a particular threshold element type and wavelength.
        /// </summary>
        /// <param name="pThresholdElementType">A <see cref="Type" /> object with which to test.</param>
        /// <param name="pWavelength">A wavelength with which to test.</param>
        /// <returns>A new <see cref="ThresholdPredicate" /> instance.</returns>
        public static ThresholdPredicate Create(Type pThresholdElementType, double pWavelength)
        {
            return new ThresholdPredicate(pThresholdElementType, pWavelength);
        }

        /// <summary>
        /// A predefined <see cref="ThresholdPredicate"/> which tests for PM threshold groups.
        /// </summary>
        public static readonly ThresholdPredicate PMThresholds = new ThresholdPredicate(typeof(PM.IPMThresholdElement));

        /// <summary>
        /// Tests whether or not a particular <see cref="IThresholdGroup" /> object matches a specific criteria.
        /// </summary>
        /// <param name="pThresholdGroup">The group to test.</param>
        /// <returns><see langword="true" /> if a particular <see cref="IThresholdGroup" /> object matches the criteria.</returns>
        public bool MatchGroup(IThresholdGroup pThresholdGroup)
        {
            // Every element must match; one failure rejects the whole group.
            foreach (IThresholdElement elem in pThresholdGroup.Elements)
            {
                if (!MatchElement(elem)) return false;
            }
            // An empty group never matches, even though the loop above found no failure.
            return (pThresholdGroup.Elements.Count > 0);
        }

        /// <summary>
        /// Tests whether or not a particular <see cref="IThresholdElement" /> object matches a specific criteria.
        /// </summary>
        /// <param name="pThresholdElement">The element to test.</param>
        /// <returns><see langword="true" /> if a particular <see cref="IThresholdElement" /> object matches the criteria.</returns>
        public bool MatchElement(IThresholdElement pThresholdElement)
        {
            if (pThresholdElement == null)
            {
                throw new ArgumentNullException("pThresholdElement");
            }

            bool ok = true;
            if (thresholdElementType != null)
            {
                // IsAssignableFrom accepts subclasses and implementers, so an interface type
                // matches every element that implements it.
                ok = thresholdElementType.IsAssignableFrom(pThresholdElement.GetType());
            }

            if (ok && !Double.IsNaN(wavelength))
            {
                // When a wavelength is set, elements that are not IOltsThresholdElement never
                // match, whatever their type.
                IOltsThresholdElement elem = pThresholdElement as IOltsThresholdElement;
                ok = ((elem != null) && (isSame(elem.Wavelength, wavelength)));
            }

            return ok;
        }

        private static bool isSame(double pWavelength1, double pWavelength2)
        {
            // Equal within 1e-11 either way, inclusive; for example 1550.0 matches
            // 1550.000000000005 but not 1550.0000001.
            return (((pWavelength1 - 0.00000000001) <= pWavelength2) && ((pWavelength1 + 0.00000000001) >= pWavelength2));
        }
    }
}
