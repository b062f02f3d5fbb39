/*
 * Ppm1TestFile wraps an OpticalMeasurement loaded from a file. It records the file name, read-only
 * flag, direction and file type. It then creates at most one Ppm1Measurement, sets up the file
 * window and updates save-as support. UpdateTestFile adds every measurement to the measurement
 * window's refresh list after the base update.
 */
namespace Ralsanex.FastReporter.PPMPlug350.PPM1
{
    using System.Collections.Generic;
    using System.Linq;
    using Com.Dorlerex.Models.Core;
    using Com.Dorlerex.Models.Opm;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.Olts.OPM;
    using Ralsanex.FastReporter.Olts.PPM1;
    using Ralsanex.FastReporter.PPMPlug350.OPM;
    using Ralsanex.FastReporter.PPMPlug350.OPM.OpmInformation;

    internal sealed class Ppm1TestFile : BasePpm1File
    {
        #region Constructors

        internal Ppm1TestFile(OpticalMeasurement opticalMeasurement, string fileName)
        {
            FileName = fileName;
            DataReaderObject = opticalMeasurement;
            IsReadOnly = Utilities.IsReadOnlyFile(FileName);
            // Direction comes from the first measurement only; it is null when there is no
            // measurement.
            Direction = OpmFileProcessing.GetDirectionMeasurementDirection(((OpmResult) opticalMeasurement
                .Measurement)?.OpmResultData?.Measurements?.FirstOrDefault()?.Direction);
            // The file counts as an OPM file when the result subtype is "PX1" or the reported
            // subtype is "Power". Every other case becomes a PPM file.
            FileType =
                ((Com.Dorlerex.Models.Opm.OpmResult)opticalMeasurement.Measurement).SubType.Equals("PX1")  ||
                    OpmFileProcessing.GetSupType(opticalMeasurement).Equals("Power")
                    ? Resources.File_Type_Opm
                    : Resources.File_Type_PPM;

            InitMeasurements(opticalMeasurement);
            InitFileWindowInfo(ServiceRepository.ApplicationSetting);
            UpdateSaveAsSupported();
        }

        #endregion

        #region Methods



        private void InitMeasurements(OpticalMeasurement opticalMeasurement)
        {
            OpmResult opmResult = (OpmResult) opticalMeasurement.Measurement;

            // A measurement is created only when the result has at least one measurement and the
            // first one's Type text is "Power". Otherwise Measurements stays empty and FiberCount
            // is not set.
            if (opmResult.OpmResultData?.Measurements != null && opmResult.OpmResultData.Measurements.Any() && opmResult.OpmResultData.Measurements[0].Type.ToString().Equals("Power"))
            {
                Ppm1Measurement measurement = new Ppm1Measurement(this);
                Measurements.Add(measurement);
                // Key 1 links the file's whole Measurements list, which at this point holds the
                // single new measurement.
                LinkedMeasurements.Add(1, Measurements);
            }
            if (Measurements.Count > 0)
            {
                FiberCount = 1;
            }
        }

        public override void UpdateTestFile(List<Field> fields)
        {
            base.UpdateTestFile(fields);
            // Queues every measurement of this file for refresh once the base has applied the
            // field changes.
            ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.AddRange(Measurements);
        }
        #endregion
    }
}
