/*
 * Defines the analysis result contract: the required per-zone results, plus an optional error and
 * overall verdict. It also defines the shared names of the image files that go with a result.
 */
using Ralsanex.Fip.Serialization.JsonV2.Models.Core;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
    [Serializable]
    [DataContract(Name = "Result")]
    public class Result
    {
        [DataMember(IsRequired = true)]
        public ZoneResult[] ZoneResults { get; set; }

        [DataMember(IsRequired = false)]
        public Enums.AnalysisError AnalysisError { get; set; }

        [DataMember(IsRequired = false)]
        public Enums.Verdict InspectionVerdict { get; set; }
    }

    /// <summary>
    /// Builds file names and file URIs for one capture image, one verdict overlay and, for each
    /// fiber, an image and an overlay named by the fiber's number. Each URI adds the fileUri prefix
    /// to the matching file name, so the two forms always stay in step.
    /// </summary>
    public static class SharedFilenames
    {
        private const string fileUri = "file:///";
        public const string CaptureImage = "Capture.png";
        public const string VerdictOverlayImage = "VerdictOverlay.svg";

        /// <summary>
        /// For fiber 3 this returns fiber-3-C.png. FiberOverlay returns fiber-3-R.png for the same
        /// fiber.
        /// </summary>
        public static string FiberImage(int fiberNumber)
        {
            return $"fiber-{fiberNumber}-C.png";
        }

        public static string FiberOverlay(int fiberNumber)
        {
            return $"fiber-{fiberNumber}-R.png";
        }

        public const string CaptureImageUri = fileUri + CaptureImage;
        public const string VerdictOverlayUri = fileUri + VerdictOverlayImage;
        public static string FiberImageUri(int fiberNumber)
        {
            return fileUri + FiberImage(fiberNumber);
        }
        public static string FiberOverlayUri(int fiberNumber)
        {
            return fileUri + FiberOverlay(fiberNumber);
        }
    }
}
