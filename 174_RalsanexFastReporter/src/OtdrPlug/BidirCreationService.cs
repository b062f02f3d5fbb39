using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Pairs the unidirectional OTDR measurements of a fiber into bidirectional ones, as the event tables and the
    /// reports show them: an A to B and a B to A measurement of one wavelength that the host's matching pairs
    /// (its matched measurements table) become the bidirectional measurement of their own file when the file holds
    /// one, else a virtual one built from both traces by the bidirectional analysis.
    /// </summary>
    public static class BidirCreationService
    {
        private static readonly Dictionary<Tuple<IMeasurement, IMeasurement>, OtdrData> VirtualBidirectionalData = new Dictionary<Tuple<IMeasurement, IMeasurement>, OtdrData>();

        /// <summary>Sets the measurements the OTDR tables work on: the selection with its pairs made bidirectional.</summary>
        public static void SetSelectedMeasurements(List<IMeasurement> measurements)
        {
            OtdrBaseFileProcessing.SelectedMeasurements = MatchMeasurementsByDirection(measurements);
        }

        public static List<IMeasurement> MatchMeasurementsByDirection(List<IMeasurement> measurements)
        {
            return MatchMeasurementsByDirection(measurements, new Dictionary<MeasurementInfo, List<MeasurementInfo>>());
        }

        /// <summary>
        /// The measurements with each matched pair replaced, where it stood, by its bidirectional measurement;
        /// addedRemoved receives each bidirectional measurement put in with the two measurements it replaces.
        /// </summary>
        public static List<IMeasurement> MatchMeasurementsByDirection(List<IMeasurement> measurements, Dictionary<MeasurementInfo, List<MeasurementInfo>> addedRemoved)
        {
            if (measurements == null)
            {
                return null;
            }

            var result = new List<IMeasurement>();
            var used = new HashSet<IMeasurement>();
            foreach (var measurement in measurements)
            {
                if (used.Contains(measurement))
                {
                    continue;
                }

                used.Add(measurement);
                var pair = FindPair(measurement, measurements, used);
                var bidirectional = pair == null ? null : GetBidirectionalMeasurement(measurement, pair);
                if (bidirectional == null)
                {
                    result.Add(measurement);
                    continue;
                }

                used.Add(pair);
                result.Add(bidirectional);
                var key = Info(bidirectional);
                if (addedRemoved != null && !addedRemoved.ContainsKey(key))
                {
                    addedRemoved.Add(key, new List<MeasurementInfo> { Info(measurement), Info(pair) });
                }
            }

            return result;
        }

        /// <summary>The virtual bidirectional measurements the matched pairs of the measurements make.</summary>
        public static List<IMeasurement> CreateBiDirectionalMeasurements(List<IMeasurement> measurements)
        {
            var virtualMeasurements = new List<IMeasurement>();
            ForEachPair(measurements, (first, second) =>
            {
                var bidirectional = GetBidirectionalMeasurement(first, second);
                if (bidirectional != null && !(bidirectional.TestFile == first.TestFile))
                {
                    virtualMeasurements.Add(bidirectional);
                }
            });
            return virtualMeasurements;
        }

        /// <summary>The OTDR measurements that form the virtual bidirectional measurements of the measurements.</summary>
        public static List<IMeasurement> CreateOtdrMeasurementsFormingVirtualBiDir(List<IMeasurement> measurements)
        {
            var formingMeasurements = new List<IMeasurement>();
            ForEachPair(measurements, (first, second) =>
            {
                var bidirectional = GetBidirectionalMeasurement(first, second);
                if (bidirectional != null && !(bidirectional.TestFile == first.TestFile))
                {
                    formingMeasurements.Add(first);
                    formingMeasurements.Add(second);
                }
            });
            return formingMeasurements;
        }

        /// <summary>
        /// The data of the bidirectional trace of the A to B and B to A measurements (either order), null when the
        /// analysis refuses them (message tells why); isVirtualBdrGenerated tells that it was built before.
        /// </summary>
        public static OtdrData CreateBidirectionalObject(IMeasurement measurementAb, IMeasurement measurementBa, out bool isVirtualBdrGenerated, out string message)
        {
            message = string.Empty;
            var key = Tuple.Create(measurementAb, measurementBa);
            if (VirtualBidirectionalData.TryGetValue(key, out var data))
            {
                isVirtualBdrGenerated = true;
                return data;
            }

            isVirtualBdrGenerated = false;
            var traceAb = measurementAb.MeasurementReaderObject as Trace;
            var traceBa = measurementBa.MeasurementReaderObject as Trace;
            var analysis = new BidirectionalAnalysis { Tolerance = GetBdrTolerance(traceAb, traceBa), CheckCompatiblePulse = true };
            BidirectionalTrace trace;
            try
            {
                trace = analysis.BuildBidirectionalTrace(traceAb, traceBa);
            }
            catch (Exception exception)
            {
                message = exception.Message;
                return null;
            }

            if (trace == null)
            {
                message = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", Path.GetFileName(measurementAb.TestFile.FileName), Path.GetFileName(measurementBa.TestFile.FileName));
                return null;
            }

            data = new OtdrData();
            data.Measures.Add(trace);
            VirtualBidirectionalData[key] = data;
            return data;
        }

        /// <summary>The event matching tolerance (m) of the two traces: the larger of their default tolerances.</summary>
        public static double GetBdrTolerance(Trace traceAb, Trace traceBa)
        {
            double toleranceAb = traceAb == null ? 0 : EventMatching.ComputeDefaultTolerance(traceAb);
            double toleranceBa = traceBa == null ? 0 : EventMatching.ComputeDefaultTolerance(traceBa);
            return Math.Max(toleranceAb, toleranceBa);
        }

        /// <summary>
        /// The name of a virtual bidirectional file: the A to B file's name with the wavelength (nm) and the .bdr
        /// extension, numbered when a measurement of the list already has that name.
        /// </summary>
        public static string GetFileName(string forwardFileName, double wavelengthInNanoMeter, List<IMeasurement> bidirMeasurements)
        {
            string directory = Path.GetDirectoryName(forwardFileName) ?? string.Empty;
            string stem = Path.GetFileNameWithoutExtension(forwardFileName) + "_" + wavelengthInNanoMeter.ToString(CultureInfo.InvariantCulture);
            string fileName = Path.Combine(directory, stem + ".bdr");
            int number = 1;
            while (bidirMeasurements != null && bidirMeasurements.Any(measurement => string.Equals(measurement.TestFile?.FileName, fileName, StringComparison.OrdinalIgnoreCase)))
            {
                fileName = Path.Combine(directory, stem + "(" + number++ + ").bdr");
            }

            return fileName;
        }

        private static void ForEachPair(List<IMeasurement> measurements, Action<IMeasurement, IMeasurement> action)
        {
            if (measurements == null)
            {
                return;
            }

            var used = new HashSet<IMeasurement>();
            foreach (var measurement in measurements)
            {
                if (used.Add(measurement))
                {
                    var pair = FindPair(measurement, measurements, used);
                    if (pair != null)
                    {
                        used.Add(pair);
                        action(measurement, pair);
                    }
                }
            }
        }

        /// <summary>The unused measurement of the other direction and the same wavelength that the host's matching pairs with the measurement.</summary>
        private static IMeasurement FindPair(IMeasurement measurement, List<IMeasurement> measurements, HashSet<IMeasurement> used)
        {
            if (!(measurement is OtdrMeasurement) || !(measurement.MeasurementReaderObject is SinglePulseTrace trace)
                || (measurement.Direction != MeasurementDirection.AB && measurement.Direction != MeasurementDirection.BA))
            {
                return null;
            }

            var otherDirection = measurement.Direction == MeasurementDirection.AB ? MeasurementDirection.BA : MeasurementDirection.AB;
            var matched = ServiceRepository.MatchingDataService?.MatchedMeasurements;
            return measurements.FirstOrDefault(other => !used.Contains(other) && other is OtdrMeasurement && other.Direction == otherDirection
                && other.MeasurementReaderObject is SinglePulseTrace otherTrace
                && Math.Round(otherTrace.Wavelength * 1e9, 1) == Math.Round(trace.Wavelength * 1e9, 1)
                && matched != null && MatchingUtility.GetMatchedStatus(measurement, other, matched));
        }

        /// <summary>The bidirectional measurement of the pair: its own file's of its wavelength when the file holds one, else a virtual one.</summary>
        private static IMeasurement GetBidirectionalMeasurement(IMeasurement first, IMeasurement second)
        {
            if (first.TestFile == second.TestFile)
            {
                var pairWavelength = Math.Round(((SinglePulseTrace)first.MeasurementReaderObject).Wavelength * 1e9, 1);
                var own = first.TestFile.Measurements.FirstOrDefault(measurement => measurement is BidirectionalMeasurement
                    && measurement.MeasurementReaderObject is BidirectionalTrace trace && Math.Round(trace.Wavelength * 1e9, 1) == pairWavelength);
                if (own != null)
                {
                    return own;
                }
            }

            var measurementAb = first.Direction == MeasurementDirection.AB ? first : second;
            var measurementBa = first.Direction == MeasurementDirection.AB ? second : first;
            var data = CreateBidirectionalObject(measurementAb, measurementBa, out _, out _);
            if (data == null)
            {
                return null;
            }

            var wavelength = Math.Round(((SinglePulseTrace)measurementAb.MeasurementReaderObject).Wavelength * 1e9, 1, MidpointRounding.AwayFromZero);
            var fileName = GetFileName(measurementAb.TestFile.FileName, wavelength, null);
            ITestFile file = new OtdrFile(data, MeasurementDirection.Bidir, fileName, true, FileFormat.Dorlerex, measurementAb.TestFile.FileName, measurementBa.TestFile.FileName);
            return file.Measurements.FirstOrDefault(measurement => measurement is BidirectionalMeasurement);
        }

        private static MeasurementInfo Info(IMeasurement measurement)
        {
            string wavelength = (measurement as IExtendedMeasurement)?.MeasurementWavelength.ToString(CultureInfo.CurrentCulture) ?? string.Empty;
            return new MeasurementInfo(wavelength, measurement.TestFile?.FileName, Convert.ToInt32(measurement.MeasurementWindowInfo?.MeasurementId?.Value ?? 0), measurement.MeasurementType);
        }
    }
}
