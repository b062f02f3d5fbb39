using Ralsanex.Fip.Models;

using Ralsanex.Umm;

using System;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    /// <summary>
    /// Class to host the common methods used by the probe in the plugs module.
    /// </summary>
    internal static class ProbeOperations
    {
        /// <summary>
        /// to Set the plugin generated image meas Comment
        /// </summary>
        /// <param name="fileExtnsn">mes file extension</param>
        /// <param name="fipMeasure">file measure</param>
        internal static void SetCommentForImageMes(string fileExtnsn, IMeasure fipMeasure)
        {
            // Only legacy single-measure files qualify; the multi-image type is excluded first
            // because it may also match CmaxV2Measure.
            if (fipMeasure is not CmaxV2MultiMeasures3Images && fipMeasure is CmaxV2Measure cmaxV2Measure && cmaxV2Measure?.IsLegacy == true)
            {
                // The extension is compared case-sensitively, so callers must pass it upper-cased;
                // any other extension leaves the comment and fibre type unchanged.
                if (fileExtnsn == ".JPG" || fileExtnsn == ".JPEG")
                {
                    fipMeasure.Comment = "FIP file generated from .JPG image file";
                    fipMeasure.FiberInformation.Type = "Image";
                }
                else if (fileExtnsn == ".BMP")
                {
                    fipMeasure.Comment = "FIP file generated from .BMP image file";
                    fipMeasure.FiberInformation.Type = "Image";
                }
            }
        }
    }
}
