namespace Ralsanex.FastReporter.OltsPlug.Px
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Olts;
    using Ralsanex.FastReporter.Olts.OPM;
    using Ralsanex.Optical.PX1OpmConverter.PX1;
    using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;

    /// <summary>
    /// Class that represents the Px test file.
    /// </summary>
    internal class PxTestFile : BasePxFile
    {
        /// <summary>
        /// Initializes a new instance of the PxTestFile class 
        /// </summary>
        /// <param name="opmData">object that represents the Px test file</param>
        /// <param name="fileName">Full path name of a file</param>
        /// <param name="fileDirection">Indicates the instrument from which the file is taken</param>
        public PxTestFile(OpmData opmData, string fileName, MeasurementDirection fileDirection)
            : base(opmData, fileName, fileDirection, ServiceRepository.ApplicationSetting)
        {
        }

        /// <summary>
        /// Initializes the measurements.
        /// </summary>
        /// <param name="opmData">Contains information about Px test file.</param>
        protected override void InitMeasurements(OpmData opmData)
        {
            // A file with no measurements creates no measurement, and FiberCount is left
            // unchanged.
            if (opmData.Measurements.Count != 0)
            {
                int fiberNumber = 1;

                // We need to make an assumption that all the readings are of the same measurement type
                if (opmData.Measurements.FirstOrDefault().Type == OpmMeasurementType.Loss)
                {
                    IMeasurement bidirectionalLossMeasurement = new PxLossMeasurement(this);
                    // The constructor already set TestFile; this reassigns it through the
                    // interface.
                    bidirectionalLossMeasurement.TestFile = this;
                    this.Measurements.Add(bidirectionalLossMeasurement);

                    // Fiber 1 is linked to the file's own Measurements collection itself, so later
                    // changes to that collection show through this entry.
                    this.LinkedMeasurements.Add(fiberNumber, this.Measurements); // its dictionary for each fibers
                }

                if (this.Measurements.Count > 0)
                {
                    this.FiberCount = 1;
                }
            }
        }

        /// <summary>
        /// Updates the test file based on the input
        /// </summary>
        /// <param name="fields">Updated fields</param>
        public override void UpdateTestFile(List<Field> fields)
        {
            base.UpdateTestFile(fields);
            // After the base update, every measurement of the file is queued so the measurement
            // window refreshes it.
            ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.AddRange(this.Measurements);
        }
    }
}
