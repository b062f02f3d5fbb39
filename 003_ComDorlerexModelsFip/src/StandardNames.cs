/*
 * Holds the text name of the IEC 61300-3-35 Ed.2 standard as a constant.
 */
namespace Com.Dorlerex.Models.Fip
{
    public static class StandardNames
    {
        public const string IEC_61300_3_35_Ed2 = "IEC 61300-3-35 Ed.2";
    }
}
