/*
 * Converts between the OTDR flag enum FiberTypes and the Kernos FiberCode value, tests which fiber
 * flags are set, and builds display text from resource strings. ToFiberCode rests on IsMultiMode
 * and IsSingleMode, which both go through IsOneSet, so the bit tests share one definition. Both
 * conversions lose detail: several flag combinations collapse onto one code, and several codes
 * collapse onto one flag.
 */
using System.Linq;
using System.Text;

namespace Ralsanex.Otdr
{
    public static class FiberTypesExtensions
    {
        public static Ralsanex.Kernos.Optical.FiberCode ToFiberCode(this FiberTypes fiberTypes)
        {
            // Checked first, so a value with every bit of Unspecified gives Unspecified even if
            // fiber flags are also set.
            if ((fiberTypes & FiberTypes.Unspecified) == FiberTypes.Unspecified)
            {
                return Ralsanex.Kernos.Optical.FiberCode.Unspecified;
            }

            // Masks off all but the multi-mode bits, so this matches when OM1 is the only
            // multi-mode flag, whatever single-mode flags are present; OM1 plus OM3 fails here and
            // falls to Other_MM.
            if ((fiberTypes & FiberTypes.MultiMode) == FiberTypes.OM1)
            {
                return Ralsanex.Kernos.Optical.FiberCode.OM1_fiber;
            }

            // Order matters: any multi-mode bit wins over single-mode bits, so OS1 plus OM2 gives
            // Other_MM.
            if (fiberTypes.IsMultiMode())
            {
                return Ralsanex.Kernos.Optical.FiberCode.Other_MM;
            }

            if (fiberTypes.IsSingleMode())
            {
                return Ralsanex.Kernos.Optical.FiberCode.Other_SM;
            }

            // Reached when neither group has a bit set.
            return Ralsanex.Kernos.Optical.FiberCode.Unspecified;
        }

        public static FiberTypes ToFiberTypes(this Ralsanex.Kernos.Optical.FiberCode fiberCode)
        {
            // Maps back to a single flag, and codes without a case give None. The round trip is
            // lossy: OM3 goes to Other_MM and comes back as OM2.
            switch (fiberCode)
            {
                case Ralsanex.Kernos.Optical.FiberCode.Class_IVa_MM:
                case Ralsanex.Kernos.Optical.FiberCode.Class_IVd_MM:
                case Ralsanex.Kernos.Optical.FiberCode.Other_SM:
                case Ralsanex.Kernos.Optical.FiberCode.PM_fiber:
                    return FiberTypes.OS1;

                case Ralsanex.Kernos.Optical.FiberCode.Other_MM:
                case Ralsanex.Kernos.Optical.FiberCode.Tight_buffer_MM:
                    return FiberTypes.OM2;

                case Ralsanex.Kernos.Optical.FiberCode.OM1_fiber:
                    return FiberTypes.OM1;

                default:
                    return FiberTypes.None;
            }
        }

        public static bool AreAllSet(this FiberTypes fiberTypes, FiberTypes setTypes)
        {
            // True only when every bit of setTypes is present in fiberTypes.
            return (fiberTypes & setTypes) == setTypes;
        }

        public static bool IsOneSet(this FiberTypes fiberTypes, FiberTypes setTypes)
        {
            // True when the two share at least one bit, so passing a group flag such as MultiMode
            // tests for any of its members.
            return (fiberTypes & setTypes) != FiberTypes.None;
        }

        public static bool IsSingleMode(this FiberTypes fiberTypes)
        {
            return FiberTypes.SingleMode.IsOneSet(fiberTypes);
        }

        public static bool IsMultiMode(this FiberTypes fiberTypes)
        {
            return FiberTypes.MultiMode.IsOneSet(fiberTypes);
        }

        public static bool IsOnlyOneSpecified(this FiberTypes fiberTypes)
        {
            // Exact comparison: a combination of flags, or one flag plus any other bit, returns
            // false.
            switch (fiberTypes)
            {
                case FiberTypes.OM1:
                case FiberTypes.OM2:
                case FiberTypes.OM3:
                case FiberTypes.OM4:
                case FiberTypes.OS1:
                case FiberTypes.OS2:
                    return true;

                default:
                    return false;
            }
        }

        public static string GetSummary(this FiberTypes fiberTypes)
        {
            StringBuilder result = new StringBuilder();
            // Each later block adds the separator only when text already exists, so the result
            // never starts with a comma. The order is OS1, OS2, then OM1 to OM4, and no match
            // gives an empty string. Example: OM3 with OS2 gives the OS2 text, a comma and space,
            // then the OM3 text.
            string separator = ", ";

            if (fiberTypes.IsOneSet(FiberTypes.OS1))
            {
                result.Append(Properties.Resources.OS1Desc);
            }

            if (fiberTypes.IsOneSet(FiberTypes.OS2))
            {
                if (result.Length > 0)
                {
                    result.Append(separator);
                }
                result.Append(Properties.Resources.OS2Desc);
            }

            if (fiberTypes.IsOneSet(FiberTypes.OM1))
            {
                if (result.Length > 0)
                {
                    result.Append(separator);
                }
                result.Append(Properties.Resources.OM1Desc);
            }

            if (fiberTypes.IsOneSet(FiberTypes.OM2))
            {
                if (result.Length > 0)
                {
                    result.Append(separator);
                }
                result.Append(Properties.Resources.OM2Desc);
            }

            if (fiberTypes.IsOneSet(FiberTypes.OM3))
            {
                if (result.Length > 0)
                {
                    result.Append(separator);
                }
                result.Append(Properties.Resources.OM3Desc);
            }

            if (fiberTypes.IsOneSet(FiberTypes.OM4))
            {
                if (result.Length > 0)
                {
                    result.Append(separator);
                }
                result.Append(Properties.Resources.OM4Desc);
            }

            return result.ToString();
        }

        public static string GetText(this FiberTypes fiberType)
        {
            // Only exact single values get their own text; a combination such as OM1 with OM2
            // returns the Unspecified text, unlike GetSummary.
            switch (fiberType)
            {
                case FiberTypes.OM1: return Properties.Resources.OM1Desc;
                case FiberTypes.OM2: return Properties.Resources.OM2Desc;
                case FiberTypes.OM3: return Properties.Resources.OM3Desc;
                case FiberTypes.OM4: return Properties.Resources.OM4Desc;
                case FiberTypes.OS1: return Properties.Resources.OS1Desc;
                case FiberTypes.OS2: return Properties.Resources.OS2Desc;
                default: return Properties.Resources.Unspecified;
            }
        }
    }
}
