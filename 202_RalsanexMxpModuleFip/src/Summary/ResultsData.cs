/*
 * Static helpers that work out per-file summary values: a type code from a file's extension, a
 * direction label from fiber information, and file and image names for measures that may be split.
 * None of them keeps state. Each one falls back to a default when its input doesn't match: "125",
 * "A-B", the original filename, or null.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Mxp.Module.Common.Artifacts;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Fip2;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Mxp.Module.Fip.Summary
{
    public static class ResultsData
    {
        public static string GetCmaxFileType(string filename)
        {
            string type = "125";
            System.IO.FileInfo file = new System.IO.FileInfo(filename);
            // Extension keeps its leading dot, and EndsWith here is case-sensitive. So "x.cmax"
            // gives "112", while "x.CMAX" keeps "125".
            if (file.Extension.EndsWith("cmax"))
            {
                type = "112";
            }
            return type;

        }



        /// <summary>
        /// A null fiber, or any direction other than BToA, gives "A-B".
        /// </summary>
        public static string GetDirection(FiberInformation fiberInfo)
        {
            if (fiberInfo == null)
                return "A-B";

            if (fiberInfo.LocationsDirection == LocationsDirection.BToA)
                return "B-A";
            return "A-B";
        }

        public static string GetFilename(int index, bool isSplitMeasure, SplitMeasures splitMeasures, string originalFilename)
        {
            // Falls back to the original name when the measure is not split, when no split list
            // exists, or when index is at or past the end of the list.
            if( isSplitMeasure && splitMeasures != null &&  splitMeasures.Count > index)
                return splitMeasures[index].FileName;
            return originalFilename;
        }
        /// <summary>
        /// Compares names by ordinal, case-sensitive comparison and returns the image list of the
        /// first match. It returns null, not an empty sequence, when no split measure has that
        /// name.
        /// </summary>
        public static IEnumerable<string> GetImageFilenameList(string filename, IEnumerable<SplitMeasure> splitMeasures)
        {
            foreach (SplitMeasure splitMeasure in splitMeasures)
            {
                if (String.CompareOrdinal(splitMeasure.FileName, filename) == 0)
                {
                    return splitMeasure.ImageFilenameList;
                }
            }
            return null;
        }
    }
}
