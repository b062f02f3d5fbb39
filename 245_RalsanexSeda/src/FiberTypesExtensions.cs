/*
 * Extension methods that convert FiberTypes flag sets to and from single FiberCode values and test
 * those flags. They also build the localized display text for a set of flags. The bit tests go
 * through IsOneSet and AreAllSet, and IsSingleMode and IsMultiMode reuse IsOneSet with a group
 * mask. GetSummary and GetText read description strings from the project resources.
 */
using System.Text;
using Ralsanex.Kernos.Optical;
using Ralsanex.Seda.Properties;

namespace Ralsanex.Seda
{
    public static class FiberTypesExtensions
    {
        public static FiberCode ToFiberCode(this FiberTypes fiberTypes)
        {
            // This test comes first, so any value carrying all the Unspecified bits maps to code 0
            // whatever else is set.
            if ((fiberTypes & FiberTypes.Unspecified) == FiberTypes.Unspecified)
            {
                return 0;
            }
            // Only the multimode bits are masked, and they must equal OM1 exactly. OM1 combined
            // with OM2, for example, does not match here and falls through to Om2.
            if ((fiberTypes & FiberTypes.MultiMode) == FiberTypes.OM1)
            {
                return FiberCode.Om1;
            }
            // Any other multimode bit collapses to Om2, and a value holding both multimode and
            // singlemode bits is returned as multimode.
            if (IsMultiMode(fiberTypes))
            {
                return FiberCode.Om2;
            }
            if (IsSingleMode(fiberTypes))
            {
                return FiberCode.SingleMode;
            }
            return 0;
        }

        /// <summary>
        /// The mapping loses detail: four codes become OS1, Om4 becomes OM2, and any code not
        /// listed gives None.
        /// </summary>
        public static FiberTypes ToFiberTypes(this FiberCode fiberCode)
        {
            switch (fiberCode)
            {
                case FiberCode.Nf50:
                case FiberCode.SingleMode:
                case FiberCode.Os1:
                case FiberCode.Os2:
                    return FiberTypes.OS1;
                case FiberCode.Om2:
                case FiberCode.Om4:
                    return FiberTypes.OM2;
                case FiberCode.Om1:
                    return FiberTypes.OM1;
                default:
                    return FiberTypes.None;
            }
        }

        public static bool AreAllSet(this FiberTypes fiberTypes, FiberTypes setTypes)
        {
            // True only when every bit of setTypes is present; an empty setTypes always passes.
            return ((fiberTypes & setTypes) == setTypes);
        }

        public static bool IsOneSet(this FiberTypes fiberTypes, FiberTypes setTypes)
        {
            // True when the two sets share at least one bit; an empty set on either side gives
            // false.
            return ((fiberTypes & setTypes) != 0);
        }

        public static bool IsSingleMode(this FiberTypes fiberTypes)
        {
            // The arguments are the reverse of the call style used elsewhere, but bitwise AND is
            // symmetric, so the result is the same.
            return IsOneSet(FiberTypes.SingleMode, fiberTypes);
        }

        public static bool IsMultiMode(this FiberTypes fiberTypes)
        {
            return IsOneSet(FiberTypes.MultiMode, fiberTypes);
        }

        public static bool IsOnlyOneSpecified(this FiberTypes fiberTypes)
        {
            // Exact match only, so a combination of two types, or None, returns false.
            switch (fiberTypes)
            {
                case FiberTypes.OM1:
                case FiberTypes.OM2:
                case FiberTypes.OM3:
                case FiberTypes.OM4:
                case FiberTypes.OS1:
                case FiberTypes.OS2:
                    return true;
            }
            return false;
        }

        public static string GetSummary(this FiberTypes fiberTypes)
        {
            // Descriptions are appended in the fixed order OS1, OS2, OM1, OM2, OM3, OM4, with a
            // comma before each one after the first. When no listed bit is set the result is an
            // empty string.
            StringBuilder str = new StringBuilder();
            string comma = ", ";
            if (IsOneSet(fiberTypes, FiberTypes.OS1))
            {
                str.Append(Resources.OS1Desc);
            }
            if (IsOneSet(fiberTypes, FiberTypes.OS2))
            {
                if (str.Length > 0)
                {
                    str.Append(comma);
                }
                str.Append(Resources.OS2Desc);
            }
            if (IsOneSet(fiberTypes, FiberTypes.OM1))
            {
                if (str.Length > 0)
                {
                    str.Append(comma);
                }
                str.Append(Resources.OM1Desc);
            }
            if (IsOneSet(fiberTypes, FiberTypes.OM2))
            {
                if (str.Length > 0)
                {
                    str.Append(comma);
                }
                str.Append(Resources.OM2Desc);
            }
            if (IsOneSet(fiberTypes, FiberTypes.OM3))
            {
                if (str.Length > 0)
                {
                    str.Append(comma);
                }
                str.Append(Resources.OM3Desc);
            }
            if (IsOneSet(fiberTypes, FiberTypes.OM4))
            {
                if (str.Length > 0)
                {
                    str.Append(comma);
                }
                str.Append(Resources.OM4Desc);
            }
            return str.ToString();
        }

        public static string GetText(this FiberTypes fiberType)
        {
            // Only an exact single type gets its own text. Combinations, None and other values
            // fall back to the Unspecified text.
            switch (fiberType)
            {
                case FiberTypes.OM1:
                    return Resources.OM1Desc;
                case FiberTypes.OM2:
                    return Resources.OM2Desc;
                case FiberTypes.OM3:
                    return Resources.OM3Desc;
                case FiberTypes.OM4:
                    return Resources.OM4Desc;
                case FiberTypes.OS1:
                    return Resources.OS1Desc;
                case FiberTypes.OS2:
                    return Resources.OS2Desc;

                default:
                    return Resources.Unspecified;
            }
        }
    }
}
