/*
 * Wraps one optical measurement read from a file as a test file. It records the name, read-only
 * state, direction from the first measurement and a file type, then builds its measurement list
 * and window info. Only OPM results of Power sup type get a measurement; any other result leaves
 * the list empty and FiberCount unset. After an update of fields, the measurements are queued on
 * the measurement window service for refresh.
 */
using System.Collections.Generic;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.Kernos;

namespace Ralsanex.FastReporter.PPMPlug350.OPM
{
    internal class OpmTestFile : BaseOpmFile
    {
        internal OpmTestFile(OpticalMeasurement opticalMeasurement, string fileName,
            Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection fileDirection)
        {
            FileName = fileName;
            DataReaderObject = opticalMeasurement;
            IsReadOnly = Utilities.IsReadOnlyFile(FileName);
            // Direction comes from the first measurement alone, so Measurements[0] requires at
            // least one measurement.
            Direction = OpmFileProcessing.GetDirectionMeasurementDirection(((OpmResult)
                    opticalMeasurement.Measurement)
                ?.OpmResultData.Measurements[0].Direction);
            var opmMeasurements = ((OpmResult)opticalMeasurement.Measurement)?.OpmResultData.Measurements;
            IsUploadToDorlerexExchangeSupported(opmMeasurements);

            // FileType stays unset when Measurement is null. A non-null Measurement with a null
            // SubType gives "Loss MF".
            if (opticalMeasurement.Measurement != null)
            {
                if (opticalMeasurement.Measurement.SubType != null &&
                    OpmFileProcessing.GetSupType(opticalMeasurement).Equals("Power"))
                {
                    FileType = "Power MF";
                }
                else
                {
                    FileType = "Loss MF";
                }
            }

            InitMeasurements(opticalMeasurement);
            InitFileWindowInfo(ServiceRepository.ApplicationSetting);
            UpdateSaveAsSupported();
        }

        public override void UpdateTestFile(List<Field> fields)
        {
            base.UpdateTestFile(fields);

            // Queues every current measurement after the base update, so the window refreshes them
            // with the new field values.
            ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.AddRange(Measurements);
        }

        private void InitMeasurements(OpticalMeasurement opticalMeasurement)
        {
            var fiberCounter = 1;
            if (opticalMeasurement.Measurement != null && opticalMeasurement.Measurement.Type.Equals("OPM")
                && OpmFileProcessing.GetSupType(opticalMeasurement).Equals("Power"))
            {
                var opmPowerMeasurement = new OpmPowerMeasurement(this);
                Measurements.Add(opmPowerMeasurement);

                // Fiber key 1 maps to the Measurements list instance itself, not a copy.
                LinkedMeasurements.Add(fiberCounter, Measurements);
            }

            if (Measurements.Count > 0)
            {
                FiberCount = 1;
            }
        }
    }
}
