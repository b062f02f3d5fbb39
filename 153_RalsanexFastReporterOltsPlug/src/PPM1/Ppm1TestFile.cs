/*
 * Wraps one PPM1 optical result as a test file that holds at most one Ppm1Measurement, linked as
 * fiber 1. The direction comes from the first wavelength entry's direction. The file type is the
 * PPM type unless the result subtype is PX1 or the sup type is "Loss", in which case it is the OPM
 * type. UpdateTestFile queues the measurements for a measurement-window refresh.
 */
using System.Collections.Generic;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.Olts.PPM1;
using Ralsanex.FastReporter.OltsPlug;

namespace Ralsanex.FastReporter.OltsPlug.PPM1;

internal sealed class Ppm1TestFile : BasePpm1File
{
	internal Ppm1TestFile(OpticalMeasurement opticalMeasurement, string fileName, MeasurementDirection fileDirection)
	{
		base.FileName = fileName;
		// This is set before InitMeasurements, which hands this file to the new Ppm1Measurement.
		base.DataReaderObject = opticalMeasurement;
		base.IsReadOnly = Utilities.IsReadOnlyFile(base.FileName);
		base.Direction = OpmFileProcessing.GetDirectionMeasurementDirection(((OpmResult)opticalMeasurement.Measurement)?.OpmResultData.Measurements[0].Direction);
		base.FileType = (!(opticalMeasurement.Measurement as OpmResult).SubType.Equals("PX1") && !opticalMeasurement.GetSupType().Equals("Loss")) ? Resources.File_Type_PPM : Resources.File_Type_Opm;
		InitMeasurements(opticalMeasurement);
		InitFileWindowInfo(ServiceRepository.ApplicationSetting);
		UpdateSaveAsSupported();
	}

	private void InitMeasurements(OpticalMeasurement opticalMeasurement)
	{
		int fiberNumber = 1;
		OpmResult opmResult = (OpmResult)opticalMeasurement.Measurement;
		// A measurement is created only when the first entry's type is "Loss"; otherwise the file
		// stays empty and FiberCount keeps its prior value.
		if (opmResult.OpmResultData != null && opmResult.OpmResultData.Measurements != null && opmResult.OpmResultData.Measurements[0].Type.ToString().Equals("Loss"))
		{
			Ppm1Measurement item = new Ppm1Measurement(this);
			base.Measurements.Add(item);
			base.LinkedMeasurements.Add(fiberNumber, base.Measurements);
		}
		if (base.Measurements.Count > 0)
		{
			base.FiberCount = 1;
		}
	}

	public override void UpdateTestFile(List<Field> fields)
	{
		base.UpdateTestFile(fields);
		ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.AddRange(base.Measurements);
	}
}
