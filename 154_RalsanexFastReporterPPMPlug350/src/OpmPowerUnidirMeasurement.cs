namespace Ralsanex.FastReporter.PPMPlug350
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Com.Dorlerex.Models.Core;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.Olts;
    using Ralsanex.FastReporter.PPMPlug350.OPM;

    /// <summary>
    /// The 24-fiber (fiber) mode of the OPM power files: each matched pair of one-way multi-fiber power measurements
    /// (the A-to-B file of one half of the fibers, the B-to-A file of the other) is merged into one measurement that
    /// takes the place of the pair in the selection. Written from its callers (OpmPpmFileProcessing, ViewControllerServices)
    /// after the OLTS plug-in's loss counterpart (153's OpmMfBidirCreator, fiber mode), with this plug-in's OPM test file.
    /// </summary>
    internal class OpmPowerUnidirMeasurement
    {
        /// <summary>
        /// The selection with each matched pair replaced by its merged measurement (inserted where the A-to-B one was);
        /// the selection unchanged when nothing matches. The out dictionary maps each merged measurement to the two
        /// measurements it replaces (empty when nothing matches).
        /// </summary>
        internal List<IMeasurement> GetMatchedFiles(DataTable matchedMeasurements, List<IMeasurement> selectedMeasurements,
            out Dictionary<MeasurementInfo, List<MeasurementInfo>> addRemoveMeasurementsForMatchedFiles)
        {
            addRemoveMeasurementsForMatchedFiles = new Dictionary<MeasurementInfo, List<MeasurementInfo>>();
            if (selectedMeasurements == null)
            {
                return null;
            }

            var pairs = OpmMfUniDirUtilities.FiberMeasurement(matchedMeasurements, selectedMeasurements);
            foreach (var pair in pairs)
            {
                if (pair.BiDirectionalFileList == null || pair.BiDirectionalFileList.Count < 2)
                {
                    continue;
                }

                OpticalMeasurement merged = OpmMfUniDirUtilities.FillFibersInMeasurement(pair.BiDirectionalFileList[0], pair.BiDirectionalFileList[1]);
                merged.TestDateTime = DateTime.Now;
                var testFile = new OpmTestFile(merged, pair.BiDirectionalFileList[0].FileName, pair.BiDirectionalFileList[0].Direction);

                // With no merged measurement the pair stays in the selection.
                if (testFile.Measurements.Count == 0)
                {
                    continue;
                }

                IMeasurement mergedMeasurement = testFile.Measurements[0];
                int index = selectedMeasurements.IndexOf(pair.DataAbMeasurement);
                selectedMeasurements.Insert(index < 0 ? selectedMeasurements.Count : index, mergedMeasurement);
                selectedMeasurements.Remove(pair.DataAbMeasurement);
                selectedMeasurements.Remove(pair.DataBaMeasurement);
                addRemoveMeasurementsForMatchedFiles.Add(
                    new MeasurementInfo(string.Empty, testFile.FileName, MeasurementId(mergedMeasurement), mergedMeasurement.MeasurementType),
                    new List<MeasurementInfo> { Info(pair.DataAbMeasurement), Info(pair.DataBaMeasurement) });
            }

            return selectedMeasurements;
        }

        private static MeasurementInfo Info(IMeasurement measurement)
        {
            return new MeasurementInfo(string.Empty, measurement?.TestFile?.FileName, MeasurementId(measurement), measurement?.MeasurementType);
        }

        private static int MeasurementId(IMeasurement measurement)
        {
            int id;
            return int.TryParse(Convert.ToString(measurement?.MeasurementWindowInfo?.MeasurementId?.Value), out id) ? id : 0;
        }
    }
}
