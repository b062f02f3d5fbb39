/*
 * Turns OLTS measurements into module artifacts: a summary and, when the metadata asks for them,
 * split files with one file per reported measure or per fiber. A builder is made either from raw
 * bytes, loaded through OltsStorage, or from a MeasureCollection with optional report-key lists
 * and a certification flag. GetSummary falls back to an empty summary built from the FasTesT
 * constants when there are no measures. SplitMeasures clones each measure and saves it to bytes
 * through OltsStorage. MeasureImages returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Artifacts;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Oltsx;

namespace Ralsanex.Mxp.Module.Oltsx
{
    public class OltsxFileBuilder : ArtifactsBuilder
    {
        private readonly MeasureCollection measureColl;
        /// <summary>
        /// This holds the keys of the measures to report. Null means every measure is reported,
        /// because SplitMeasures skips a measure only when the list is non-null.
        /// </summary>
        private readonly List<string> reportMeasureKeys;
        /// <summary>
        /// activeCert and allIndexedMeasureKeys are not read here; they are only passed on to
        /// OltsxSummary.
        /// </summary>
        private readonly bool activeCert;
        private readonly List<string> allIndexedMeasureKeys;

        /// <summary>
        /// Any failure, including a null rawData rejected by MemoryStream or a load error, surfaces
        /// as NotSupportedException with the type name as its message and the original exception as
        /// its inner exception. The report keys stay null and activeCert stays false.
        /// </summary>
        public OltsxFileBuilder(byte[] rawData, Dictionary<string, string> metadata) : base(metadata)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(rawData))
                {
                    OltsData data = OltsStorage.Load(ms);
                    measureColl = data.Measures;
                    ms.Flush();
                }
            }
            catch (Exception e)
            {
                throw new NotSupportedException((typeof(OltsxFileBuilder)).ToString(), e);
            }
        }

        /// <summary>
        /// A null data throws NullReferenceException while Measures is read, before the chained
        /// constructor runs, so it is not wrapped like the byte constructor's errors.
        /// </summary>
        public OltsxFileBuilder(OltsData data, Dictionary<string, string> metadata)
            : this(data.Measures, metadata)
        {
        }

        public OltsxFileBuilder(MeasureCollection measures, Dictionary<string, string> metadata) : this(measures, metadata, null, null, false)
        {
            
        }

        /// <summary>
        /// The lists are stored by reference, not copied, so later changes the caller makes to them
        /// are seen by SplitMeasures and the summary.
        /// </summary>
        public OltsxFileBuilder(MeasureCollection measures, Dictionary<string, string> metadata, List<string> reportMeasureKeys, List<string> allIndexedMeasureKeys, bool activeCert) : base(metadata)
        {
            measureColl = measures;
            this.reportMeasureKeys = reportMeasureKeys;
            this.allIndexedMeasureKeys = allIndexedMeasureKeys;
            this.activeCert = activeCert;
        }

        public override KeyValuePair<string, byte[]> GetSummary(SplitMeasures splitMeasures, MeasureImages measureImages)
        {
            string summaryName = ArtifactNameBuilder.GetSummaryName();
            // An empty collection yields a summary built from the FasTesT identifier constants
            // instead of an OltsxSummary.
            if (measureColl.Count == 0)
            {
                return GetEmptySummary(summaryName);
            }
            return new OltsxSummary(summaryName, Metadata, measureColl, splitMeasures, reportMeasureKeys, allIndexedMeasureKeys, activeCert).XmlSummary;
        }

        /// <summary>
        /// One OLTS file a reported measure, in report order, when split files are asked for; a duplex measure whose
        /// fibers are split gets one file a fiber, as OltsxSummary counts them.
        /// </summary>
        public override SplitMeasures SplitMeasures
        {
            get
            {
                if (!Metadata.GenerateSplitMeasures || measureColl == null)
                {
                    return null;
                }
                var list = new SplitMeasures();
                // The flag is read through a new OltsxMetadata over the same dictionary, whose
                // SplitFibers is given true as its default.
                bool splitFibers = new OltsxMetadata(Metadata.AsDictionary()).SplitFibers;
                foreach (Measure measure in measureColl)
                {
                    if (reportMeasureKeys != null && !reportMeasureKeys.Contains(measure.GetKey()))
                    {
                        continue;
                    }
                    var duplex = measure as OltsDuplexMeasurement;
                    // Example: a duplex measure with HiddenFiber 0 and splitFibers true gives 2
                    // files. The same measure with HiddenFiber 1, or any non-duplex measure, gives
                    // 1.
                    int files = duplex != null && duplex.HiddenFiber == 0 && splitFibers ? 2 : 1;
                    for (int fiber = 1; fiber <= files; fiber++)
                    {
                        var data = new OltsData();
                        // The measure is cloned so that setting HiddenFiber changes only the saved
                        // copy, not the object held in measureColl.
                        var copy = (Measure)measure.Clone();
                        if (files == 2)
                        {
                            // The file of one fiber hides the other one.
                            ((OltsDuplexMeasurement)copy).HiddenFiber = fiber == 1 ? 2 : 1;
                        }
                        data.Measures.Add(copy);
                        // FileName and Index read list.Count before Add runs, so files are
                        // numbered from 0 in output order. For example, two split duplex measures
                        // give indexes 0, 1, 2 and 3.
                        list.Add(new SplitMeasure
                                     {
                                         FileName = ArtifactNameBuilder.GetSplitFileName(list.Count),
                                         Content = SaveMeasure(data),
                                         Index = list.Count,
                                         ImageFilenameList = new List<string>()
                                     });
                    }
                }
                return list;
            }
        }

        public override MeasureImages MeasureImages
        {
            get
            {
                return null;
            }
        }

        private KeyValuePair<string, byte[]> GetEmptySummary(string summaryName)
        {
            return new EmptySummary(summaryName, Metadata,
                                    Constants.ECOLTSX_FASTEST, Constants.ECOLTSX_FASTEST_MAJOR_VERS,
                                    Constants.ECOLTSX_FASTEST_MINOR_VERS, Constants.OLTS_TYPE).XmlSummary;
        }

        /// <summary>
        /// Each call writes into a new stream and returns its bytes as a new array.
        /// </summary>
        private static byte[] SaveMeasure(OltsData data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                OltsStorage.Save(data, ms);
                ms.Flush();
                return ms.ToArray();
            }
        }
    }
}
