using System.Text;
using System.Xml.Serialization;
using Ralsanex.Oltsx.Properties;
using Ralsanex.Kernos;


namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Extension methods for the <see cref="FiberTypes"/> enumeration.
    /// </summary>
    public static class FiberTypesExtensions
    {
        /// <summary>
        /// Retrieves if a combination of fiber types are set.
        /// </summary>
        /// <param name="fiberTypes"></param>
        /// <param name="setTypes"></param>
        /// <returns></returns>
        public static bool AreAllSet(this FiberTypes fiberTypes, FiberTypes setTypes)
        {
            // True when every flag in setTypes is also in fiberTypes; an empty setTypes always
            // gives true.
            return (fiberTypes & setTypes) == setTypes;
        }

        /// <summary>
        /// Determines if at least one of the specified/interested fiber type is set.
        /// </summary>
        /// <param name="setTypes"></param>
        /// <returns></returns>
        public static bool IsOneSet(this FiberTypes fiberTypes, FiberTypes setTypes)
        {
            // True when the two masks share at least one flag; an empty mask on either side gives
            // false.
            return (fiberTypes & setTypes) != 0;
        }

        /// <summary>
        /// Returns if the fiber is single mode [OS1 or OS2] or not [multimode].
        /// </summary>
        /// <param name="fiberTypes"></param>
        /// <returns></returns>
        public static bool IsSingleMode(this FiberTypes fiberTypes)
        {
            // Tests against the whole single-mode mask, so a combination holding any single-mode
            // flag counts as single mode even if multimode flags are set too.
            return IsOneSet(FiberTypes.SingleMode, fiberTypes);
        }

        /// <summary>
        /// Returns if the fiber is multimode or not.
        /// </summary>
        /// <param name="fiberTypes"></param>
        /// <returns></returns>
        public static bool IsMultiMode(this FiberTypes fiberTypes)
        {
            // A mixed value can be both multimode and single mode at once; callers must not treat
            // these two tests as opposites.
            return IsOneSet(FiberTypes.MultiMode, fiberTypes);
        }

        /// <summary>
        /// Returns <see langword="true"/> if the two specified fiber types are either both SM or both MM,
        /// <see langword="false"/> otherwise
        /// </summary>
        /// <param name="mainFiberTypes"></param>
        /// <param name="remoteFiberTipes"></param>
        /// <returns></returns>
        public static bool IsSameMode(this FiberTypes mainFiberTypes, FiberTypes remoteFiberTipes)
        {
            // Since a mixed value passes both tests, a mixed value paired with any non-empty value
            // that shares a family returns true.
            return (mainFiberTypes.IsMultiMode() && remoteFiberTipes.IsMultiMode())
                   || (mainFiberTypes.IsSingleMode() && remoteFiberTipes.IsSingleMode());
        }

        /// <summary>
        /// Returns <see langword="true"/> if <paramref name="fiberTypes"/> corresponds to a
        /// single fiber type, <see langword="false"/> otherwise.
        /// </summary>
        public static bool IsOnlyOneSpecified(this FiberTypes fiberTypes)
        {
            // Only exact single-flag values match; a combination, an empty value or an unlisted
            // flag falls to false.
            switch (fiberTypes)
            {
                case FiberTypes.OM1:
                case FiberTypes.OM2:
                case FiberTypes.OM3:
                case FiberTypes.OM4:
                case FiberTypes.OS1:
                case FiberTypes.OS2:
                case FiberTypes.OM5:

                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns a summary text representation of the <see cref="FiberTypes"/>.
        /// </summary>
        /// <param name="fiberTypes"></param>
        /// <returns></returns>
        public static string GetSummary(this FiberTypes fiberTypes)
        {
            // The order of the checks below fixes the order of the text: OS1, OS2, then OM1 to
            // OM5.
            StringBuilder sb = new StringBuilder();
            string sepa = SharedResources.SummaryListSepar;

            if (IsOneSet(fiberTypes, FiberTypes.OS1))
            {
                sb.Append(Resources.OS1Desc);
            }

            if (IsOneSet(fiberTypes, FiberTypes.OS2))
            {
                // The separator goes only between entries, so there is none at the start or end;
                // for OS2 with OM3 the text is the OS2 name, the separator and the OM3 name.
                if (sb.Length > 0)
                {
                    sb.Append(sepa);
                }

                sb.Append(Resources.OS2Desc);
            }

            if (IsOneSet(fiberTypes, FiberTypes.OM1))
            {
                if (sb.Length > 0)
                {
                    sb.Append(sepa);
                }

                sb.Append(Resources.OM1Desc);
            }

            if (IsOneSet(fiberTypes, FiberTypes.OM2))
            {
                if (sb.Length > 0)
                {
                    sb.Append(sepa);
                }

                sb.Append(Resources.OM2Desc);
            }

            if (IsOneSet(fiberTypes, FiberTypes.OM3))
            {
                if (sb.Length > 0)
                {
                    sb.Append(sepa);
                }

                sb.Append(Resources.OM3Desc);
            }

            if (IsOneSet(fiberTypes, FiberTypes.OM4))
            {
                if (sb.Length > 0)
                {
                    sb.Append(sepa);
                }

                sb.Append(Resources.OM4Desc);
            }

            if (IsOneSet(fiberTypes, FiberTypes.OM5))
            {
                if (sb.Length > 0)
                {
                    sb.Append(sepa);
                }

                sb.Append(Resources.OM5Desc);
            }

            // An empty value gives an empty string, not the unspecified text that GetText returns.
            return sb.ToString();
        }

        /// <summary>
        /// Returns the name of the specified type of fiber.
        /// </summary>
        /// <param name="fiberType"></param>
        /// <returns></returns>
        public static string GetText(this FiberTypes fiberType)
        {
            // A combination of flags is not a case here and returns the unspecified text; use
            // GetSummary for combinations.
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

                case FiberTypes.OM5:
                    return Resources.OM5Desc;

                case FiberTypes.OS1:
                    return Resources.OS1Desc;

                case FiberTypes.OS2:
                    return Resources.OS2Desc;

                default:
                    return SharedResources.Unspecified;
            }
        }
    }
}
