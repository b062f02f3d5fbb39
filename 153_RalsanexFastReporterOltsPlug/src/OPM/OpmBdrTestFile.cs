/*
 * Combines an A-to-B and a B-to-A test file into one bidirectional loss file that holds a single
 * OpmLossBidirMeasurement, linked as fiber 1. The constructor sets the file properties, builds the
 * measurement and then initializes the file window. Save and save-as are disabled while JSON
 * export stays on. UpdateTestFile queues every measurement for a measurement-window refresh.
 */
using System.Collections.Generic;
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.OltsPlug;

namespace Ralsanex.FastReporter.OltsPlug.OPM;

internal class OpmBdrTestFile : BaseOpmFile
{
	internal OpmBdrTestFile(ITestFile testFileAb, ITestFile testFileBa, string fileName)
	{
		base.FileName = fileName;
		// Only the A-to-B file's reader object becomes this file's data; the B-to-A file
		// contributes only through the measurement built below.
		base.DataReaderObject = testFileAb.DataReaderObject;
		base.IsReadOnly = Utilities.IsReadOnlyFile(base.FileName);
		base.Direction = MeasurementDirection.Bidir;
		base.FileType = "OPM Loss MF BDR";
		InitMeasurements(testFileAb, testFileBa);
		InitFileWindowInfo(ServiceRepository.ApplicationSetting);
		base.IsSaveAsSupported = false;
		base.IsSaveSupported = false;
		base.IsExportToJsonSupported = true;
	}

	public override void UpdateTestFile(List<Field> fields)
	{
		base.UpdateTestFile(fields);
		ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.AddRange(base.Measurements);
	}

	private void InitMeasurements(ITestFile testFileAb, ITestFile testFileBa)
	{
		// If either reader object is not an OpticalMeasurement, no measurement is added and
		// FiberCount keeps its prior value.
		if (testFileAb.DataReaderObject is OpticalMeasurement && testFileBa.DataReaderObject is OpticalMeasurement)
		{
			OpmLossBidirMeasurement item = new OpmLossBidirMeasurement((OpticalMeasurement)testFileAb.DataReaderObject, (OpticalMeasurement)testFileBa.DataReaderObject, this);
			base.Measurements.Add(item);
			base.LinkedMeasurements.Add(1, base.Measurements);
		}
		if (base.Measurements.Count > 0)
		{
			base.FiberCount = 1;
		}
	}
}
