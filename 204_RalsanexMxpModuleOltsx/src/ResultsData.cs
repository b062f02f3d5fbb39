/*
 * Helpers that turn result values into report strings: a formatted distance, a grade label,
 * pass/fail as a bool string, a direction code for each unit role, and a merge of uncertified
 * threshold sets. Each method is static and stateless, except that the merge edits one input set.
 */
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;

namespace Ralsanex.Mxp.Module.Oltsx
{
    static class ResultsData
    {
        /// <summary>
        /// The distance is first formatted by the current OLTS formatter, with false as its second
        /// argument, and then passed through Services.FormatValue.
        /// </summary>
        internal static string GetElementPosition(double position)
        {
            return Services.FormatValue(OltsFormatter.CurrentFormatter.FormatDistance(position, false));
        }

        internal static string GetReferenceGradeValue(bool refGrade)
        {
            return refGrade ? "Reference grade" : "Standard grade";
        }

        /// <summary>
        /// Certified sets are copied across in their input order. All uncertified sets are folded
        /// into the first uncertified one, whose PassFail is combined with each later one through
        /// Resolve, and that set is added last. For example, input [C1, U1, C2, U2] gives [C1, C2,
        /// U1], where U1 now holds U1 resolved with U2. U1 is the input object itself and is
        /// changed in place.
        /// </summary>
        internal static ReportThresholdsCollection CombineCustomThresholds(ReportThresholdsCollection baseColl)
        {
            ReportThresholdsCollection outputCol = new ReportThresholdsCollection();
            ReportThresholds customThresholds = null;

            foreach (ReportThresholds thrh in baseColl)
            {
                if (thrh.IsCertified == false)
                {
                    if (customThresholds == null)
                        customThresholds = thrh;
                    else
                        customThresholds.PassFail = customThresholds.PassFail.Resolve(thrh.PassFail);
                }
                else outputCol.Add(thrh);
            }

            // Without uncertified input, nothing is added, so the output holds only the certified
            // sets.
            if (customThresholds != null) outputCol.Add(customThresholds);

            return outputCol;
        }

        /// <summary>
        /// Any value other than Pass or Fail maps to an empty string, not to "False".
        /// </summary>
        internal static string PassFailToBoolString(PassFail p)
        {
            switch (p)
            {
                case PassFail.Pass:
                    return bool.TrueString;
                case PassFail.Fail:
                    return bool.FalseString;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Roles other than Main and Remote give an empty string.
        /// </summary>
        internal static string GetTestUnits(UnitRole role)
        {
            switch (role)
            {
                case UnitRole.Main:
                    return "M->R";
                case UnitRole.Remote:
                    return "R->M";
                default:
                    return string.Empty;
            }
        }
    }
}
