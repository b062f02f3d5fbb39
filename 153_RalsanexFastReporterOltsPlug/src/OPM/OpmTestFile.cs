/*
 * Wraps an OPM optical measurement as a test file. The constructor sets the file details, takes
 * the direction from the first measurement and sets the file type. It then builds the measurement
 * list, and only after that initializes the window info and save-as support. Only an OPM
 * measurement of subtype Loss adds a measurement. UpdateTestFile also queues all measurements for
 * refresh in the measurement window.
 */
using System.Collections.Generic;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts.OPM;

namespace Ralsanex.FastReporter.OltsPlug.OPM
{
	internal class OpmTestFile : BaseOpmFile
	{
		internal OpmTestFile(OpticalMeasurement opticalMeasurement, string fileName, MeasurementDirection fileDirection)
		{
			FileName = fileName;
			DataReaderObject = opticalMeasurement;
			IsReadOnly = Common.Utilities.IsReadOnlyFile(FileName);
			// With no Measurement, the null-conditional chain passes null as the direction.
			Direction = OpmFileProcessing.GetDirectionMeasurementDirection(((OpmResult)opticalMeasurement.Measurement)?.OpmResultData.Measurements[0].Direction);
			OpmMeasurement[]? opmMeasurement = (((OpmResult)opticalMeasurement.Measurement))?.OpmResultData.Measurements;
			IsUploadToDorlerexExchangeSupported(opmMeasurement);
			IsExportToJsonSupported = true;


			if (!(opticalMeasurement.Measurement is null))
			{
				// The file type is "Power MF" for subtype Power and "Loss MF" for any other
				// subtype; with no Measurement it is not set here.
				FileType = OpmFileProcessing.GetSupType(opticalMeasurement) == "Power" ? FileType = "Power MF" : "Loss MF";
			}

			InitMeasurements(opticalMeasurement);
			InitFileWindowInfo(ServiceRepository.ApplicationSetting);
			UpdateSaveAsSupported();
		}

		public override void UpdateTestFile(List<Field> fields)
		{
			base.UpdateTestFile(fields);

			// Synchronize the measurement tree
			((IMeasurementSelectionService)ServiceRepository.MeasurementWindowService).MeasurementsToRefresh.AddRange(Measurements);
		}

		/// <summary>
		/// Init Measurement and LinkedMeasurement in BaseTestFile
		/// </summary>
		private void InitMeasurements(OpticalMeasurement opticalMeasurement)
		{
			int cardIndex = 1;
			if (opticalMeasurement.Measurement is null)
			{
				return;
			}
			if (opticalMeasurement.Measurement.Type.Equals("OPM") && OpmFileProcessing.GetSupType(opticalMeasurement).Equals("Loss"))
			{
				OpmLossMeasurement opmLossMeasurement = new OpmLossMeasurement(this);

				Measurements.Add(opmLossMeasurement);

				// The single loss measurement is linked under card index 1, and FiberCount becomes
				// 1 only when a measurement was added.
				LinkedMeasurements.Add(cardIndex, Measurements);
			}
			if (Measurements.Count > 0)
			{
				FiberCount = 1;
			}
		}
	}
}
