/*
 * Extension methods turn an OLM link-element type, and an OPM result's PON standard, into display
 * text from the shared resource strings. Each method is a stateless switch, so they need no call
 * order.
 */
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.Olm;
using Ralsanex.Otdr.PowerValue;

namespace Ralsanex.FastReporter.Ofm.ExtensionMethods
{

    static class LinkElementTypeExtension
    {
        /// <summary>
        /// MechanicalSplice and Splice both give the same Splice text, so the output cannot tell
        /// them apart. Any value without a case falls back to the enum member's own name, so a
        /// newly added member shows its raw name until it gets a case.
        /// </summary>
        internal static string GetElementType(this LinkElementType linkElementType)
        {
            switch (linkElementType)
            {
                case LinkElementType.Connector:
                    return Common.Properties.Resources.Connector;
                case LinkElementType.MechanicalSplice:
                    return Common.Properties.Resources.Splice;
                case LinkElementType.Coupler:
                    return Common.Properties.Resources.Coupler;
                case LinkElementType.Macrobend:
                    return Common.Properties.Resources.Macrobend;
                case LinkElementType.Splice:
                    return Common.Properties.Resources.Splice;
                case LinkElementType.OutOfRange:
                    return Common.Properties.Resources.LinkElementOutOfRange;
                case LinkElementType.Unknown:
                    return Common.Properties.Resources.Unknown;
                case LinkElementType.UnbalancedSplitter:
                    return Common.Properties.Resources.UnbalancedSplitter;
                default:
                    return linkElementType.ToString();
            }
        }

        /// <summary>
        /// Reads only PonStandard. None and every unlisted standard give an empty string rather
        /// than a placeholder.
        /// </summary>
        internal static string GetPonStandard(this OpmResult opmResult)
        {
            switch (opmResult.PonStandard)
            {
                case PonStandard.GPON:
                    return Resources.Gpon;
                case PonStandard.XGS_PON:
                    return Resources.Xgs_Pon;
                case PonStandard.RF_VIDEO:
                    return Resources.Rf_video;
                case PonStandard.None:
                    return "";
                default:
                    return "";
            }
        }

    }
}
