/*
 * Copies up to seven computed marker results from a measurement group into matching columns of a
 * report row, turning each from text into a number. A field is copied only when its display value
 * differs from the "*****" placeholder; otherwise its column is left untouched. For each copied
 * field, only the text before the first space of its value is kept, and TrimValues turns it into a
 * signed double.
 */
using System;
using System.Data;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ReportsClasses
{
    /// <summary>
    /// Fills marker information into a report row.
    /// </summary>
    internal class FillMarkerInformation
    {
        /// <summary>
        /// Each block follows the same steps: skip on the placeholder, split the value text on
        /// spaces, and convert token zero. Split always returns at least one element, so s[0]
        /// exists even when there is no space; for example "0.12 dB" yields "0.12".
        /// </summary>
        internal static void FillMarkersInformation(Group measurementGroup,DataRow row)
        {
            if (measurementGroup.Fields["4-points event loss"].DisplayValue != "*****")
            {
                String[] s = (measurementGroup.Fields["4-points event loss"].Value).ToString().Split(' ');
                row["Compute4PtLoss"] = TrimValues(s[0]);
            }
            if (measurementGroup.Fields["A-B LSA loss"].DisplayValue != "*****")
            {
                String[] s = ((measurementGroup.Fields["A-B LSA loss"]).Value).ToString().Split(' ');
                row["ComputeLSALoss"] = TrimValues(s[0]);
            }
            if (measurementGroup.Fields["2-points section attnuation"].DisplayValue != "*****")
            {
                String[] s = (measurementGroup.Fields["2-points section attnuation"].Value).ToString().Split(' ');
                row["Compute2PtSectAtt"] = TrimValues(s[0]);
            }
            if (measurementGroup.Fields["A-B LSA attnuation"].DisplayValue != "*****")
            {
                String[] s = (measurementGroup.Fields["A-B LSA attnuation"].Value).ToString().Split(' ');
                row["ComputeAttenuation"] = TrimValues(s[0]);
            }
            if (measurementGroup.Fields["3-points reflectance"].DisplayValue != "*****")
            {
                String[] s = (measurementGroup.Fields["3-points reflectance"].Value).ToString().Split(' ');
                row["ComputeReflectance"] = TrimValues(s[0]);
            }
            if (measurementGroup.Fields["3-points maximum distance"].DisplayValue != "*****")
            {
                String[] s = (measurementGroup.Fields["3-points maximum distance"].Value).ToString().Split(' ');
                row["Compute3ptMaxReflectance"] = TrimValues(s[0]);
            }
            if (measurementGroup.Fields["A-B ORL"].DisplayValue != "*****")
            {
                String[] s = (measurementGroup.Fields["A-B ORL"].Value).ToString().Split(' ');
                row["ComputeOrl"] = TrimValues(s[0]);
            }
        }

        /// <summary>
        /// Turns a marker token into a double. A '&lt;' anywhere in the text makes the result
        /// negative: "&lt;0.05" loses its '&lt;', gains a leading '-', and returns -0.05. A '&gt;'
        /// is only stripped, so "&gt;30" returns 30. Trim removes these signs only at the ends of
        /// the string. If parsing fails, TryParse leaves v at 0, so unreadable text yields 0 rather
        /// than an exception. Parsing follows the current culture's number format.
        /// </summary>
        internal static double TrimValues(string value)
        {
            double v;
            bool hadLessThan = false;
            if (value.Contains("<"))
            {
                value = value.Trim('<');
                hadLessThan = true;
            }
            value = value.Trim('>');
            if (hadLessThan)
                value = "-" + value;
            double.TryParse(value, out v);
            return v;

        }
    }
}
