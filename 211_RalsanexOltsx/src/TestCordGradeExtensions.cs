/*
 * Maps a TestCordGrade to its resource text: Reference and Standard each get their own string, and
 * any other value gets the Unspecified text.
 */
using Ralsanex.Oltsx.Properties;

namespace Ralsanex.Oltsx {
    public static class TestCordGradeExtensions {
        public static string GetText(this TestCordGrade grade) {
            switch (grade) {
                case TestCordGrade.Reference:
                    return Resources.RefGrade;

                case TestCordGrade.Standard:
                    return Resources.StdGrade;

                default:
                    return Resources.Unspecified;
            }
        }
    }
}
