using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices.UI
{
    /// <summary>
    /// The measurements that go into one report file (those of one match id) and the file name conventions made
    /// from them. Two patterns are equal when their files have the same measurement types and directions in the
    /// same order: the report file names of equal patterns are chosen together.
    /// </summary>
    internal sealed class ReportFileNamePattern
    {
        internal ReportFileNamePattern(List<IMeasurement> measurements)
        {
            PatternMeasurements = measurements;
        }

        internal List<IMeasurement> PatternMeasurements { get; }

        internal List<FileNameConvention> FileNames { get; private set; } = new List<FileNameConvention>();

        internal void CreateReportFileNamePattern()
        {
            FileNames = PatternMeasurements.Select(measurement => new FileNameConvention(measurement)).ToList();
        }

        public override bool Equals(object obj)
        {
            return obj is ReportFileNamePattern other
                   && other.FileNames.Select(Key).SequenceEqual(FileNames.Select(Key));
        }

        public override int GetHashCode()
        {
            return string.Join("|", FileNames.Select(Key)).GetHashCode();
        }

        private static string Key(FileNameConvention convention)
        {
            return convention.MeasurementType + "/" + convention.Direction;
        }
    }
}
