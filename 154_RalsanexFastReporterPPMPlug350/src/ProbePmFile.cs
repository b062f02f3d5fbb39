/*
 * Supplies the PM-specific parts of a probe file on top of BaseProbeFile. Its overrides turn each
 * PM measure of the optical data into a measurement owned by this file, and they return no
 * identifier text.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Kernos.Optical;
using Ralsanex.FastReporter.Probe;
using Ralsanex.Umm;

namespace Ralsanex.FastReporter.PPMPlug350
{
    internal class ProbePmFile : BaseProbeFile
    {

        public ProbePmFile(OpticalData probeOptFile, string fileName, MeasurementDirection fileDirection, IFastReporterServicesProvider fastReporterServices) : base(probeOptFile, fileName, fileDirection, fastReporterServices)
        {

        }//end of ctor()

        public ProbePmFile(ITestFile testFile,IFastReporterServicesProvider fastReporterServices)
            : base(testFile, fastReporterServices)
        { }

        protected override void InitMeasurements(OpticalData probeOptFile)
        {
            // One measurement is added per PM measure, in the order the optical data lists them.
            foreach (PMMeasure olsMeasure in probeOptFile.PMMeasures)
            {
                IMeasurement lastMeasurement = new PmOltsMeasurement(olsMeasure, this);
                this.Measurements.Add(lastMeasurement);
                
            }

            // The fiber count is set to one only if some measurement exists; with no PM measures
            // it keeps its prior value.
            if (this.Measurements.Count > 0)
            {
                this.FiberCount = 1;
            } 
        }//end of InitMeasurements()

        protected override string UpdateIdentifierInfo()
        {
            // An empty identifier is returned.
            return string.Empty;
        }
    }
}
