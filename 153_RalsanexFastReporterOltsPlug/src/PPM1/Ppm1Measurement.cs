/*
 * Represents one PPM1 loss measurement read from a test file. The constructor sets up the filter
 * lists and then runs BuildMeasurementData. That method takes the status from the result's global
 * verdict, builds one measurement-window field per wavelength plus an optional modulation field,
 * fills the result table and builds the thresholds. Building the fields also inserts their
 * captions into the loss filter list, ahead of the test date-time entry. A "Threshold" field
 * update re-applies the application's thresholds to the result data and rebuilds everything,
 * including the owning file's status.
 */
using System.Collections.Generic;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.Olts.CommonClasses;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.Olts.Optical;
using Ralsanex.FastReporter.Olts.PPM1;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.OPM;
using Resource = Ralsanex.FastReporter.OltsPlug.Properties.Resource;
using Verdict = Com.Dorlerex.Models.Core.Verdict;

namespace Ralsanex.FastReporter.OltsPlug.PPM1;

internal class Ppm1Measurement : BaseOpticalMeasurement
{
	internal OltsMeasurementunit MeasurementReferenceUnit { get; }

	public Ppm1Measurement(ITestFile testFile)
		: base(testFile, ServiceRepository.ApplicationSetting, ServiceRepository.MatchingService)
	{
		base.MeasurementType = Resources.Loss;
		MeasurementReferenceUnit = OltsMeasurementunit.dBm;
		// This must run before BuildMeasurementData, because BuildPlugSpecificFields inserts into
		// FilterInfo[Opm_Loss_Filter] and that entry would not exist yet.
		BuildFilterString();
		BuildMeasurementData();
	}

	public sealed override void BuildMeasurementData()
	{
		OpticalMeasurement opticalMeasurement = base.MeasurementReaderObject as OpticalMeasurement;
		// The first custom identifier is filled before the base build runs.
		CustomIdentifier.FillFirstCustomIdentifier(opticalMeasurement, Resources.FiberId);
		base.BuildMeasurementData();
		if (opticalMeasurement != null)
		{
			// The measurement must be an OpmResult; its global verdict is converted into this
			// measurement's status and also written back to the reader object.
			Verdict globalVerdict = ((OpmResult)opticalMeasurement.Measurement).OpmResultData.Status;
			base.Status = globalVerdict.ConvertVerdict();
			opticalMeasurement.GlobalVerdict = globalVerdict;
			base.MeasurementWindowInfo.Status.Value = base.Status.GetStatus();
		}
		base.MeasurementWindowInfo.PlugSpecificFields = BuildPlugSpecificFields();
		BuildResultInformation();
		base.MeasurementThresholds = OpmLossThresholdInformation.BuildThresholdInformation(this);
	}

	private FieldCollection BuildPlugSpecificFields()
	{
		FieldCollection fieldCollection = new FieldCollection();
		OpticalMeasurement opticalMeasurement = base.MeasurementReaderObject as OpticalMeasurement;
		if (opticalMeasurement != null)
		{
			OpmMeasurement[] measurements = ((OpmResult)opticalMeasurement.Measurement).OpmResultData.Measurements;
			foreach (OpmMeasurement opmMeasurement in measurements)
			{
				// For a length of "1310 nm" the caption is "1310 nm " followed by the localized
				// Loss text, and the field name is "1310 nmLoss".
				string text = opmMeasurement.Wavelength.Formatted.Length + " " + Resources.Loss;
				string name = opmMeasurement.Wavelength.Formatted.Length + "Loss";
				// Only the first reading supplies the value and the verdict, so each wavelength
				// needs at least one reading.
				string value = opmMeasurement.Readings[0].Formatted.Log.ReplaceCultureSpecificDecimalPoint();
				Field field = new Field(name, text, value);
				field.SetVerdict(opmMeasurement.Readings[0].Status.GetVerdict());
				field.ShowVerditInMeasurementWindow = true;
				// Inserting at the index of TestDateTime keeps the date-time last: [Status,
				// Identifiers, Type, Direction, TestDateTime] becomes [..., Direction, caption,
				// TestDateTime]. The Contains check stops repeated builds from adding the same
				// caption twice.
				if (!base.FilterInfo[Resource.Opm_Loss_Filter].Contains(text))
				{
					base.FilterInfo[Resource.Opm_Loss_Filter].Insert(base.FilterInfo[Resource.Opm_Loss_Filter].IndexOf(Resources.TestDateTime), text);
				}
				fieldCollection.Add(field);
			}
			// Modulation is taken from the first wavelength only, which needs a non-empty array.
			if (measurements[0].Modulation.HasValue)
			{
				BuildModulationField(fieldCollection, measurements[0].Modulation);
			}
		}
		// Identification info is added even when the reader object is not an OpticalMeasurement.
		MeasurementWindowIdentificationInformation.AddIdentificationInfoToMeasurementWindow(fieldCollection, this);
		return fieldCollection;
	}

	private void BuildModulationField(FieldCollection fields, int? modulation)
	{
		string ppmModulationValue = modulation.GetPpmModulationValue();
		// An empty or null formatted modulation adds neither a field nor a filter entry.
		if (!string.IsNullOrEmpty(ppmModulationValue))
		{
			Field field = new Field(Resource.Modulation, Resource.Modulation, ppmModulationValue);
			if (!base.FilterInfo[Resource.Opm_Loss_Filter].Contains(Resource.Modulation))
			{
				base.FilterInfo[Resource.Opm_Loss_Filter].Insert(base.FilterInfo[Resource.Opm_Loss_Filter].IndexOf(Resources.TestDateTime), Resource.Modulation);
			}
			fields.Add(field);
		}
	}

	protected override void BuildThreshold()
	{
		base.MeasurementThresholds = Ralsanex.FastReporter.OltsPlug.OPM.OpmLossThresholdInformation.BuildThresholdInformation(this);
	}

	private void BuildFilterString()
	{
		base.FilterInfo = new Dictionary<string, List<string>>
		{
			{
				Resource.Opm_Loss_Filter,
				BuildPpmFilterString()
			},
			{
				Resources.MeasurementLocation,
				FilterStrings.BuildLocationFilterString()
			},
			{
				Resources.MeasurementInstruments,
				FilterStrings.BuildInstrumentsFilterString()
			},
			{
				Resources.MeasurementJob,
				FilterStrings.BuildJobFilterString()
			},
			{
				Resources.MeasurementOperators,
				FilterStrings.BuildOperatorsFilterString()
			}
		};
	}

	private static List<string> BuildPpmFilterString()
	{
		return new List<string>
		{
			Resources.Status,
			Resources.Identifiers,
			Resources.Type,
			Resources.Direction,
			Resources.TestDateTime
		};
	}

	public override void UpdateMeasurements(Field field)
	{
		// Threshold edits are handled here; every other field goes to the base implementation.
		if (field.Name == "Threshold")
		{
			OpticalMeasurement opticalMeasurement = base.MeasurementReaderObject as OpticalMeasurement;
			(opticalMeasurement?.Measurement as OpmResult)?.OpmResultData.ApplyThresholds(ServiceRepository.ApplicationSetting);
			BuildMeasurementData();
			base.MeasurementWindowInfo.PlugSpecificFields = BuildPlugSpecificFields();
			(base.TestFile as BasePpm1File)?.SetFileWindowStatus();
			base.TestFile.FileWindowInfo.Status.Value = base.TestFile.Status.GetStatus();
			BuildThreshold();
			BuildResultInformation();
		}
		else
		{
			base.UpdateMeasurements(field);
		}
	}

	protected override void BuildResultInformation()
	{
		// The results are cleared first, so repeated builds leave exactly one loss table.
		base.MeasurementResultData.Clear();
		base.MeasurementResultData.Add(Ppm1LossResultInformation.FillLossTable(this, OpmBaseLossResultTable.BuildResultDataTable(this)));
	}
}
