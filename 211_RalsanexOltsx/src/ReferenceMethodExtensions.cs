/*
 * Maps concrete Reference subclasses to the ReferenceMethod enumeration and groups methods into
 * side-by-side and legacy sets. It also picks display text for each method from the Resources
 * strings.
 */
using Ralsanex.Oltsx.Properties;

namespace Ralsanex.Oltsx
{
    public static class ReferenceMethodExtensions
    {
        /// <summary>
        /// Only the three cord-count methods count as side-by-side; Unspecified and the legacy
        /// methods do not.
        /// </summary>
        public static bool IsSideBySide(this ReferenceMethod method)
        {
            return method == ReferenceMethod.OneCord
                || method == ReferenceMethod.TwoCords
                || method == ReferenceMethod.ThreeCords;
        }

        public static bool IsLegacy(this ReferenceMethod method)
        {
            return method == ReferenceMethod.Loopback
                || method == ReferenceMethod.NoReference;
        }

        /// <summary>
        /// Each check uses is, which also matches subclasses, and the first matching branch wins.
        /// Null, and any type not listed here such as ReferenceUsingMirror or the base Reference,
        /// gives Unspecified.
        /// </summary>
        public static ReferenceMethod GetReferenceMethod(this Reference reference)
        {
            var referenceMethod = ReferenceMethod.Unspecified;

            if (reference != null)
            {
                if (reference is SimplexSideBySideOneCord || reference is UnidirSideBySideOneCord)
                {
                    referenceMethod = ReferenceMethod.OneCord;
                }
                else if (reference is SimplexSideBySideTwoCords || reference is UnidirSideBySideTwoCords || reference is Pritalia930SimplexSideBySideTwoCords)
                {
                    referenceMethod = ReferenceMethod.TwoCords;
                }
                else if (reference is SimplexSideBySideThreeCords || reference is UnidirSideBySideThreeCords|| reference is Pritalia930SimplexSideBySideThreeCords)
                {
                    referenceMethod = ReferenceMethod.ThreeCords;
                }
                else if (reference is SimplexLoopback|| reference is Pritalia930SimplexLoopback)
                {
                    referenceMethod = ReferenceMethod.Loopback;
                }
                else if (reference is SimplexNoReference || reference is UnidirNoReference|| reference is Pritalia930SimplexNoReference)
                {
                    referenceMethod = ReferenceMethod.NoReference;
                }
            }

            return referenceMethod;
        }

        public static TestCordGrade GetTestCordGrade(this Reference reference)
        {
            TestCordGrade testCordGrade = TestCordGrade.Unspecified;

            if (reference != null)
            {
                // A RefGrade of true maps to G652 and false maps to G655; a null reference gives
                // Unspecified.
                testCordGrade = reference.RefGrade ? TestCordGrade.G652 : TestCordGrade.G655;
            }

            return testCordGrade;
        }

        /// <summary>
        /// True only for the three Unidir side-by-side types or their subclasses. Null gives false
        /// because is fails on null.
        /// </summary>
        public static bool IsDuplex(this Reference reference)
        {
            return reference is UnidirSideBySideOneCord ||
                reference is UnidirSideBySideTwoCords ||
                reference is UnidirSideBySideThreeCords;
        }

        /// <summary>
        /// The simplex flag changes only the OneCord text. Any value not listed, including
        /// Unspecified, falls to the Unspecified text.
        /// </summary>
        public static string GetText(this ReferenceMethod method, bool simplex)
        {
            string retVal;

            switch (method)
            {
                case ReferenceMethod.OneCord:
                    retVal = simplex ? Resources.DorlerexOneCord : Resources.OneCord;
                    break;
                case ReferenceMethod.TwoCords:
                    retVal = Resources.TwoCords;
                    break;
                case ReferenceMethod.ThreeCords:
                    retVal = Resources.ThreeCords;
                    break;
                case ReferenceMethod.Loopback:
                    retVal = Resources.Loopback;
                    break;
                case ReferenceMethod.NoReference:
                    retVal = Resources.NoReference;
                    break;
                default:
                    retVal = Resources.Unspecified;
                    break;
            }

            return retVal;
        }
    }
}
