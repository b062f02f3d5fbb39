/*
 * Presents a SedaData object as a test file whose measurement list holds at most one CD
 * measurement. Both constructors pass the measurement window services to the base.
 */
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.CDPlug;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Seda;
using System;
namespace Ralsanex.FastReporter.CdPlug.Classes
{
	internal sealed class SedaXFile : BaseSedaXFile
	{
		public SedaXFile(SedaData sedaData, string fileName) : base(sedaData, fileName, ServiceRepository.MeasurementWindowServices)
		{
		}

		public SedaXFile(ITestFile testFile) : base(testFile, ServiceRepository.MeasurementWindowServices)
		{
		}

		protected override void InitMeasurements()
		{
			// Anything other than SedaData with single-ended CD results leaves the measurement
			// list empty.
			if (!(base.DataReaderObject is SedaData sedaData) || sedaData.SingleEndedCD == null)
			{
				return;
			}
			Measurements.Add(new CdXMeasurement(sedaData.SingleEndedCD, this, sedaData.DateTime));
		}
	}
}
