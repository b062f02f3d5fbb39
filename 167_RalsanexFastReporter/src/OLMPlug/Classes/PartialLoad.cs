/*
 * Lets a job keep only its analysed results in memory and pull its raw OTDR data back from the job
 * file on demand. RemoveRawData strips traces, measurement steps, calibration data and per-event
 * multi-pulse data and tags from the job's measures, then FileLock holds a read handle on the
 * file. LoadRawData reads the file through OlmStorage, copies the raw parts into the job's first
 * measure and then closes that handle. Both public paths act only while IsRawDataAvailable is
 * false, and both go through FileStream on the shared JobFileData.
 */
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using System;
using System.IO;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    public static class PartialLoad
    {
        public static void LoadRawData(this JobFileData jobFileData)
        {
            if (jobFileData.IsRawDataAvailable == false)
            {
                LoadRequiredRawData(jobFileData);
            }
        }

        /// <summary>
        /// If the file no longer exists nothing is loaded, but the finally block still closes the
        /// held handle.
        /// </summary>
        private static void LoadRequiredRawData(JobFileData jobFileData)
        {
            string filePath = jobFileData.FilePath;
            try
            {
                if (File.Exists(filePath))
                {
                    OpticalData lobjOpticalData = OlmStorage.Load(filePath);
                    foreach (Measure lobjMeasure in lobjOpticalData.Measures)
                    {
                        // Every OlmMeasurement in the loaded file is copied into the same first
                        // measure of the job, so with several the last one copied is what remains.
                        if (lobjMeasure as OlmMeasurement != null)
                        {
                            LoadRawData((OlmMeasurement)lobjMeasure, jobFileData);
                        }
                    }
                }
            }
            finally
            {
                FileUnlock(jobFileData);
            }
        }

        /// <summary>
        /// Expects DataReaderObject to be an OlmData whose first measure is an OlmMeasurement,
        /// since the lines below cast it directly.
        /// </summary>
        private static void LoadRawData(OlmMeasurement olmMeasurement, JobFileData jobFileData)
        {
            OlmData lobjOlmData = jobFileData.DataReaderObject as OlmData;
            // Link analysis is rerun on the loaded measurement only when both product versions are
            // present, their FileVersion values differ and it is not a loopback extract. If either
            // version is null, or they match, the loaded data is copied exactly as stored.
            if (lobjOlmData.Measures[0] as OlmMeasurement != null &&
                ((OlmMeasurement)lobjOlmData.Measures[0]).GetProductVersion() != null && olmMeasurement != null && olmMeasurement.GetProductVersion() != null
                && ((OlmMeasurement)lobjOlmData.Measures[0]).GetProductVersion().FileVersion != olmMeasurement.GetProductVersion().FileVersion
                && !olmMeasurement.LoopbackExtract)
                new Olm.SignalProcessing.LinkAnalysis(olmMeasurement).Analyse();

            ((OlmMeasurement)lobjOlmData.Measures[0]).SinglePulseTraces = ((OlmMeasurement)olmMeasurement).SinglePulseTraces;
            ((OlmMeasurement)lobjOlmData.Measures[0]).ReportingTraces = ((OlmMeasurement)olmMeasurement).ReportingTraces;
            ((OlmMeasurement)lobjOlmData.Measures[0]).MeasurementSteps = ((OlmMeasurement)olmMeasurement).MeasurementSteps;
            ((OlmMeasurement)lobjOlmData.Measures[0]).CalibrationEepromData = olmMeasurement.CalibrationEepromData;
        }

        /// <summary>
        /// Closes any handle already held before opening a new one, so the job keeps at most one
        /// stream. The file is opened read-only with FileShare.ReadWrite, so other handles can
        /// still read and write it.
        /// </summary>
        private static void FileLock(this JobFileData jobFileData)
        {
            FileUnlock(jobFileData);
            if (jobFileData.IsRawDataAvailable == false && File.Exists(jobFileData.FilePath))
                jobFileData.FileStream = File.Open(jobFileData.FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);


        }
        /// <summary>
        /// Does nothing once raw data is available. The stream is closed but the reference stays
        /// set, so a later call closes it again.
        /// </summary>
        public static void FileUnlock(this JobFileData jobFileData)
        { 
            if (jobFileData.IsRawDataAvailable == false && jobFileData.FileStream != null)
                jobFileData.FileStream.Close();
        }

        /// <summary>
        /// Clears the raw lists, nulls the calibration data and drops multi-pulse data and tags on
        /// events of both link and sub-link elements. Any exception stops the clearing where it
        /// happened and is discarded, which can leave the measurement partly cleared.
        /// </summary>
        private static void RemoveRawData(OlmMeasurement measurement)
        {
            try
            {
                if (measurement != null)
                {
                    measurement.SinglePulseTraces.Clear();
                    measurement.MeasurementSteps.Clear();
                    measurement.CalibrationEepromData = null;
                    measurement.ReportingTraces.Clear();
                    foreach (var linkElement in measurement.LinkElements)
                    {
                        foreach (var subLinkElement in linkElement.SubLinkElements)
                            foreach (var physicalEvent in subLinkElement.PhysicalEvents)
                            {
                                physicalEvent.MultiPulseData = null;
                                physicalEvent.PhysicalEvent.Tag = null;
                            }
                        foreach (var physicalEvent in linkElement.PhysicalEvents)
                        {
                            physicalEvent.MultiPulseData = null;
                            physicalEvent.PhysicalEvent.Tag = null;
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Raw data is dropped only when the job file exists, because that file is where
        /// LoadRawData reads it back from.
        /// </summary>
        public static void RemoveRawData(this JobFileData jobFileData)
        {
            if (jobFileData.IsRawDataAvailable == false)
            {
                OlmData lobjOlmData = jobFileData.DataReaderObject as OlmData;
                foreach (Measure lobjMeasure in lobjOlmData.Measures)
                {
                    if (lobjMeasure as OlmMeasurement != null)
                    {
                        if (File.Exists(jobFileData.FilePath))
                            RemoveRawData((OlmMeasurement)lobjMeasure);
                    }
                    else
                    {
                        // For bidirectional measures, multi-pulse data and tags on the combined
                        // event and on both its AB and BA events are cleared even when the file is
                        // missing. The directional measurements lose their raw lists only if the
                        // file exists.
                        if (lobjMeasure as OlmBidirectionalMeasurement != null)
                        {
                            OlmBidirectionalMeasurement olmBidirectionalMeasurement = (OlmBidirectionalMeasurement)lobjMeasure;
                            foreach (Olm.LinkElement linkElement in olmBidirectionalMeasurement.LinkElements)
                            {
                                foreach (var subLinkElement in linkElement.SubLinkElements)
                                    foreach (var physicalEvent in subLinkElement.PhysicalEvents)
                                    {
                                        physicalEvent.MultiPulseData = null;
                                        physicalEvent.PhysicalEvent.Tag = null;
                                        ((BidirectionalPhysicalEvent)physicalEvent.PhysicalEvent).EventBA.Tag = null;
                                        ((BidirectionalPhysicalEvent)physicalEvent.PhysicalEvent).EventAB.Tag = null;
                                    }
                                foreach (var physicalEvent in linkElement.PhysicalEvents)
                                {
                                    physicalEvent.MultiPulseData = null;
                                    physicalEvent.PhysicalEvent.Tag = null;
                                    ((BidirectionalPhysicalEvent)physicalEvent.PhysicalEvent).EventAB.Tag = null;
                                    ((BidirectionalPhysicalEvent)physicalEvent.PhysicalEvent).EventBA.Tag = null;
                                }
                            }
                            if (File.Exists(jobFileData.FilePath))
                            {
                                RemoveRawData(olmBidirectionalMeasurement.MeasurementAB);
                                RemoveRawData(olmBidirectionalMeasurement.MeasurementBA);
                            }
                        }
                    }
                }
                // Runs after the stripping so that the file is held open for the period when raw
                // data is absent.
                FileLock(jobFileData);
            } 
           
        }
    }
}
