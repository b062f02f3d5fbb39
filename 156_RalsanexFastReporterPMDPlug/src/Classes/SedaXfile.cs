/*
 * Wraps SEDA test data, or an existing test file, as a report file whose InitMeasurements override
 * adds at most one PmdXMeasurement.
 */
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Seda;

namespace Ralsanex.FastReporter.PMDPlug.Classes
{
    internal sealed class SedaXFile : BaseSedaXFile
    {
        public SedaXFile(SedaData sedaData, string fileName)
            : base(sedaData, fileName, ServiceRepository.MeasurementWindowServices)
        {
        }

        public SedaXFile(ITestFile testFile)
            : base(testFile, ServiceRepository.MeasurementWindowServices)
        {
        }
        
        protected override void InitMeasurements()
        {
            var sedaData = DataReaderObject as SedaData;
            // Data of another type, or data without a single-ended PMD result, yields no
            // measurements.
            if (sedaData == null || sedaData.SingleEndedPmd == null)
            {
                return;
            }
            // The measurement receives the PMD result, this file and the data's timestamp.
            Measurements.Add(new PmdXMeasurement(sedaData.SingleEndedPmd, this, sedaData.DateTime));
        }   
    }
}
