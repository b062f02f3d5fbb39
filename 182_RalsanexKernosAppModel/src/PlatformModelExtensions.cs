/*
 * Converts between PlatformModel values and text. It holds two value-to-string tables, an inverse
 * of the first table, and a case-insensitive match against enum member names that falls back to a
 * given model.
 */
using System;
namespace Ralsanex.Kernos.AppModel
{
public static class PlatformModelExtensions
    {
        /// <summary>
        /// FromModelName accepts exactly these strings back, so the two tables must change
        /// together. Values not listed here, including Pc, give "PC PLATFORM".
        /// </summary>
        public static string ToModelName(this PlatformModel model)
        {
            switch (model)
            {
                case PlatformModel.Ftb500: return "FTB-500";
                case PlatformModel.Ftb1: return "FTB-1";
                case PlatformModel.Max700: return "MAX-700";
                case PlatformModel.Ftb200V2: return "FTB-200v2";
                case PlatformModel.Ov1000V2: return "OV-1000";
                case PlatformModel.Ftb2: return "FTB-2";
                case PlatformModel.Ftb2Pro: return "FTB-2 Pro";
                case PlatformModel.Ftb4: return "FTB-4";
                case PlatformModel.Ftb4Pro: return "FTB-4 Pro";
                case PlatformModel.Ftb1V2: return "FTB-1v2";
                case PlatformModel.Ftb1V2Pro: return "FTB-1v2 Pro";
                case PlatformModel.Ltb1: return "LTB-1";
                case PlatformModel.Ltb8: return "LTB-8";
                default: return "PC PLATFORM";
            }
        }
        /// <summary>
        /// Same as ToModelName except that Ftb200V2 reads "FTB-200 v2" and the default is "PC", so
        /// "FTB-200 v2" would parse back as Pc.
        /// </summary>
        public static string ToModelDisplayName(this PlatformModel model)
        {
            switch (model)
            {
                case PlatformModel.Ftb500: return "FTB-500";
                case PlatformModel.Ftb1: return "FTB-1";
                case PlatformModel.Max700: return "MAX-700";
                case PlatformModel.Ftb200V2: return "FTB-200 v2";
                case PlatformModel.Ov1000V2: return "OV-1000";
                case PlatformModel.Ftb2: return "FTB-2";
                case PlatformModel.Ftb2Pro: return "FTB-2 Pro";
                case PlatformModel.Ftb4: return "FTB-4";
                case PlatformModel.Ftb4Pro: return "FTB-4 Pro";
                case PlatformModel.Ftb1V2: return "FTB-1v2";
                case PlatformModel.Ftb1V2Pro: return "FTB-1v2 Pro";
                case PlatformModel.Ltb1: return "LTB-1";
                case PlatformModel.Ltb8: return "LTB-8";
                default: return "PC";
            }
        }
        /// <summary>
        /// The model argument is ignored; matching is exact and case-sensitive, and unrecognised
        /// names come back as Pc.
        /// </summary>
        public static PlatformModel FromModelName(this PlatformModel model, string modelName)
        {
            // A null modelName also reaches default and gives Pc.
            switch (modelName)
            {
                case "FTB-500": return PlatformModel.Ftb500;
                case "FTB-1": return PlatformModel.Ftb1;
                case "MAX-700": return PlatformModel.Max700;
                case "FTB-200v2": return PlatformModel.Ftb200V2;
                case "OV-1000": return PlatformModel.Ov1000V2;
                case "FTB-2": return PlatformModel.Ftb2;
                case "FTB-2 Pro": return PlatformModel.Ftb2Pro;
                case "FTB-4": return PlatformModel.Ftb4;
                case "FTB-4 Pro": return PlatformModel.Ftb4Pro;
                case "FTB-1v2": return PlatformModel.Ftb1V2;
                case "FTB-1v2 Pro": return PlatformModel.Ftb1V2Pro;
                case "LTB-1": return PlatformModel.Ltb1;
                case "LTB-8": return PlatformModel.Ltb8;
                case "PC PLATFORM": return PlatformModel.Pc;
                default: return PlatformModel.Pc;
            }
        }
        /// <summary>
        /// Matches enum identifiers, not display strings: "ftb2pro" gives Ftb2Pro, while "FTB-2
        /// Pro" matches nothing and returns the receiver.
        /// </summary>
        public static PlatformModel FromArgument(this PlatformModel model, string modelArg)
        {
            if (!string.IsNullOrEmpty(modelArg))
            {
                foreach (PlatformModel enumModel in Enum.GetValues(typeof(PlatformModel)))
                {
                    // Pc is excluded, so an argument of "pc" falls through and returns model
                    // instead of Pc.
                    if (enumModel != PlatformModel.Pc && String.Compare(modelArg, enumModel.ToString(), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return enumModel;
                    }
                }
            }
            // A null, empty or unmatched argument returns the receiver unchanged, so the receiver
            // acts as the fallback.
            return model;
        }
    }
}
