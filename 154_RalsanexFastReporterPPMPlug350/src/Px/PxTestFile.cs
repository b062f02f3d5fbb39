/*
 * Wraps a PX OPM file as a test file holding at most one power measurement, created from the
 * file's data. The base class receives the application settings and calls back into
 * InitMeasurements. When the test file is updated, its measurements are queued so the measurement
 * window refreshes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Ralsanex.FastReporter.Ui;
using Ralsanex.ProductManagement;
using IMeasurement = Ralsanex.FastReporter.ContractLayer.IMeasurement;
using ITestFile = Ralsanex.FastReporter.ContractLayer.ITestFile;
using Field = Ralsanex.FastReporter.ContractLayer.Field;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;
using Ralsanex.Optical.PX1OpmConverter.PX1;
using Ralsanex.Optical;

namespace Ralsanex.FastReporter.PPMPlug350.Px
{
    /// <summary>
    /// Represents PX test file
    /// </summary>
    internal class PxTestFile : BasePxFile
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="opmData"></param>
        /// <param name="fileName"></param>
        /// <param name="fileDirection"></param>
        public PxTestFile(OpmData opmData, string fileName, MeasurementDirection fileDirection)
         : base(opmData, fileName, fileDirection, ServiceRepository.ApplicationSetting)
        {
        }

        /// <summary>
        /// Initialize measurement
        /// </summary>
        /// <param name="opmData"></param>
        protected override void InitMeasurements(OpmData opmData)
        {
            //Test file contails only OPM global measurement: 
            if (opmData.Measurements.FirstOrDefault().Type == OpmMeasurementType.Power)
            {
                // The measurement is created for this file and then pointed back at it, so later
                // code can reach the file from the measurement.
                IMeasurement measurement = new PxOpmMeasurement(this);
                measurement.TestFile = this;
                Measurements.Add(measurement);
                // The whole measurement list is registered under key 1, matching the single fiber
                // set below.
                LinkedMeasurements.Add(1, Measurements);
            }
            // FiberCount is set only when the first reading is a power measurement; otherwise no
            // measurement is added and FiberCount is left unchanged.
            if (Measurements.Count > 0)
            {
                FiberCount = 1;
            }
        }
        /// <summary>
        /// Updates the test file.
        /// </summary>
        public override void UpdateTestFile(List<Field> fields)
        {
            base.UpdateTestFile(fields);
            // The measurements are queued only after the base update has applied the fields, so
            // the refresh sees the updated values.
            ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.AddRange(Measurements);
        }
    }
}
