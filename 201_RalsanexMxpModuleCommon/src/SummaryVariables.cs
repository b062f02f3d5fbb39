/*
 * Builds the string variables a summary needs, with keys made of a name plus an index. The result
 * holds file paths for slots 0 to 4, a numeric file-type code from the measurement file's
 * extension and an operator id. It then adds one file path per split measure and one entry per
 * image. The dictionary is built on the first call and cached, so later calls return the same
 * instance and ignore their arguments until Dispose clears the cache.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Ralsanex.Mxp.Module.Common.Artifacts;

namespace Ralsanex.Mxp.Module.Common
{
    public class SummaryVariables : IDisposable
    {
        private bool disposed;
        private Dictionary<string, string> summaryVariables;

        public Dictionary<string, string> GetSummaryVariables(ArtifactNameBuilder nameBuilder, SplitMeasures splitMeasures, MeasureImages images)
        {
            if (summaryVariables != null)
            {
                return summaryVariables;
            }

            String measureFileName = nameBuilder.FileName;
            
            summaryVariables = new Dictionary<string, string>();
            summaryVariables["filePath"] = measureFileName;

            // Slots filePath0 to filePath4 all start as the measurement file, so any of these
            // slots that no split measure claims still points to it.
            for (var index = 0; index < 5; index++)
            {
                SetSummaryVariable("filePath", index, measureFileName);
            }
            
            // An extension that is not listed stores an empty string here.
            summaryVariables["fileType"] = GetFileTypeVariable(nameBuilder.FileNameExtension);

            summaryVariables["OperatorId"] = "0";

            // Split measures and images are written after the defaults and the indexer overwrites,
            // so a split measure with Index 1 replaces filePath1 while one with Index 7 adds
            // filePath7.
            SetSplitMeasuresVariables(splitMeasures, measureFileName);
            SetImageMeasuresVariables(images);


            return summaryVariables;
        }

        private void SetSplitMeasuresVariables(SplitMeasures splitMeasures, string measureFileName)
        {
            // When there are no split measures, a default set made from the measurement file name
            // is used, so split-measure keys come from that set instead.
            if (splitMeasures == null || splitMeasures.Count == 0)
            {
                splitMeasures = SplitMeasures.CreateDefault(measureFileName);
            }

            foreach (SplitMeasure splitMeasure in splitMeasures)
            {
                SetSummaryVariable("filePath", splitMeasure.Index, splitMeasure.FileName);
            }
        }

        private void SetImageMeasuresVariables(MeasureImages images)
        {
            // No images means no image keys are added.
            if (images == null || images.Count == 0)
            {
                return;
            }

            foreach (MeasureImage image in images)
            {
                SetSummaryVariable(image.KeyPrefix, image.Index, image.FileName);
            }
        }

        private void SetSummaryVariable(String variableName, Int32 variableIndex, String variableValue)
        {
            // Keys are compared with case here, unlike in Metadata. "filePath" with index 3 gives
            // "filePath3", with the number formatted in the invariant culture; a prefix P with
            // index 2 gives "P2".
            var key = variableName + variableIndex.ToString(CultureInfo.InvariantCulture);
            summaryVariables[key] = variableValue;
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "sor" gives "109", but "SOR", an extension that is
        /// not listed, or null gives an empty string.
        /// </summary>
        public static String GetFileTypeVariable(String fileNameExtension)
        {
            switch (fileNameExtension)
            {
                case "trc":
                    return "101";
                case "cdpmd":
                    return "102";
                case "olts":
                    return "103";
                case "dat":
                    return "104";
                case "olts2":
                    return "105";
                case "oltsx":
                    return "106";
                case "exfocd":
                    return "107";
                case "pmd":
                    return "108";
                case "sor":
                    return "109";
                case "bdr":
                    return "110";
                case "iolm":
                    return "111";
                case "cmax":
                    return "112";

                case "osawdm":
                    return "115";
                case "osadfb":
                    return "116";
                case "osaedfa":
                    return "117";
                case "osast":
                    return "118";
                case "osadrift":
                    return "119";

                case "pmv":
                    return "120";

                case "pmdb":
                    return "121";
                case "osafp":
                    return "122";
                case "iolmbdr":
                    return "123";
                case "msor":
                    return "124";
                case "cmax2":
                    return "125";

                case "iolts":
                    return "130";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Clearing the cached dictionary also empties the instance already returned to callers.
        /// Because the cache is then null, a later GetSummaryVariables call builds a new
        /// dictionary.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                if (summaryVariables == null)
                {
                    return;
                }
                
                summaryVariables.Clear();
                summaryVariables = null;
            }

            disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
