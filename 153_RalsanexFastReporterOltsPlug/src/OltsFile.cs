/*
 * Wraps one loaded OLTS optical file for the reporter: the constructors turn the file's supported
 * measures into measurement wrappers, number them as fiber slots in LinkedMeasurements, and derive
 * the file's direction, type label, overall verdict and file-window fields from them.
 * Initialization runs in a fixed order: InitMeasurements fills Measurements and Direction before
 * SetFileStatus, InitFileWindowInfo and CalculateFiberCount read them. Edits from the UI arrive as
 * fields in UpdateTestFile, which maps captions to fixed names and pushes each field to the chosen
 * measurements. The containLocation flags it sets are later read by UpdateOpticalData.
 * DeleteMeasurements removes measures from the underlying data and their fiber slots, and
 * SaveAsFile writes the optical data back to disk.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using Ralsanex.Umm;
using Ralsanex.Umm.Factory.Loader;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Olts.Cidm.Olts;
using Ralsanex.FastReporter.Contracts.Classes;

namespace Ralsanex.FastReporter.OltsPlug
{
	/// <summary>
	/// Serves as both the test file and its status source. Instances are built only through the
	/// internal constructors below, which rely on the measurement window service being registered.
	/// </summary>
	public class OltsFile : ITestFile, ITestFileStatus
	{
		public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

		/// <summary>
		/// Backing flag for IsModified. DeleteMeasurements writes it directly, so
		/// ModifiedForCheckIn is not set on that path.
		/// </summary>
		private bool isModified;

		private readonly IOpticalFile opticalFile;

		private readonly IMeasurementWindowServices measurementWindowServices;

		/// <summary>
		/// Set by UpdateTestFile when the incoming fields include a generic "location" caption.
		/// UpdateOpticalData reads it to decide which location field may write Location A.
		/// </summary>
		private bool containLocation;

		/// <summary>
		/// Set by UpdateTestFile when the incoming fields include a "Location A" caption. It works
		/// together with containLocation.
		/// </summary>
		private bool containLocationA;

		public MatchingPriority MatchingPriority { get; set; } = MatchingPriority.FirstPriority;

		public IPlugService PrimaryPlugService { get; set; }

		public MeasurementDirection Direction { get; set; } = MeasurementDirection.AB;

		public string FileType { get; set; } = "OLTS";

		public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

		public bool IsReverseDirectionMatchingSupported { get; set; }

		public bool IsOptionalSaveSupported { get; set; }

		public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 4;

		public bool IsReadOnly { get; set; }

		public bool IsFileInMemory { get; set; }

		public bool IsSaveSupported { get; private set; } = true;

		public bool IsOptionalSaveFieldsModified { get; set; }

		public object DataReaderObject { get; set; }

		public List<string> MatchingInformation { get; set; } = new List<string>();

		public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();

		public List<IPlugService> Service { get; set; } = new List<IPlugService>();

		public Verdict Status { get; set; } = Verdict.NotTested;

		public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();

		/// <summary>
		/// Returns true if at least one measurement was removed. The file always keeps one
		/// supported measure, because each removal is allowed only while more than one remains.
		/// </summary>
		public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
		{
			bool isModified = false;
			// Iterates over a copy because matching measurements are removed from Measurements
			// inside the loop.
			foreach (IMeasurement measurement in this.Measurements.ToArray())
			{
				if (measurementsToBeDeleted.Contains(measurement))
				{
					OpticalData opticalData = this.DataReaderObject as OpticalData;
					if (opticalData != null)
					{
						Measure measure = measurement.MeasurementReaderObject as Measure;
						// The count is recomputed for every candidate, so deletions stop once one
						// supported measure is left. Example: with 3 supported measures and all 3
						// requested, the first two are removed (counts 3 and 2) and the third is
						// skipped (count 1).
						if (this.GetPmMeasurementCount(opticalData) > 1 && OltsProjectPropertiesSetting.OltsSupportedMeasurement.Contains(measure.MeasureType))
						{
							if (opticalData.Measures.Contains(measure))
							{
								opticalData.Measures.Remove(measure);
								this.Measurements.Remove(measurement);
								this.RemovefromLinkedMeasuement(measurement);
								isModified = true;
							}
							else
							{
								// When the measure is not found directly, a PM measure is matched
								// by equal DateTime and unit A model name and serial number. Only
								// the first match is processed.
								foreach (PMMeasure pmMeasure in opticalData.PMMeasures)
								{
									if (pmMeasure.DateTime.Equals(measure.DateTime) && pmMeasure.UnitA.ModelName.Equals(measure.UnitA.ModelName) && pmMeasure.UnitA.SerialNumber.Equals(measure.UnitA.SerialNumber))
									{
										opticalData.Measures.Remove(measure);
										this.Measurements.Remove(measurement);
										this.RemovefromLinkedMeasuement(measurement);
										isModified = true;

										break;
									}
								}
							}
						}
					}
				}
			}
			if (isModified)
			{
				this.isModified = true;
			}
			return isModified;
		}

		/// <summary>
		/// Counts the measures whose type is in the OLTS-supported set. This is the count that
		/// keeps DeleteMeasurements from emptying the file.
		/// </summary>
		private int GetPmMeasurementCount(OpticalData optdata)
		{
			int count = 0;
			foreach (Measure measurement in optdata.Measures)
			{
				if (OltsProjectPropertiesSetting.OltsSupportedMeasurement.Contains(measurement.MeasureType))
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Drops the first fiber slot whose list holds the measurement and decrements FiberCount.
		/// Remaining keys are not renumbered, so slot keys can have gaps after a deletion.
		/// </summary>
		private void RemovefromLinkedMeasuement(IMeasurement measurement)
		{
			foreach (KeyValuePair<int, List<IMeasurement>> pair in this.LinkedMeasurements)
			{
				if (pair.Value.Contains(measurement))
				{
					this.LinkedMeasurements.Remove(pair.Key);
					this.FiberCount--;

					// Returns right after the removal, because continuing to enumerate a
					// Dictionary after changing it throws InvalidOperationException.
					return;
				}
			}

		}

		#region ITestFile

		/// <summary>
		/// Gets or sets a value indicating the number of fibers in the file.
		/// </summary>
		public int FiberCount { get; set; }

		public string FileName { get; set; }

		public FilesWindowInfo FileWindowInfo { get; set; }

		/// <summary>
		/// Setting true also raises ModifiedForCheckIn. Setting false leaves ModifiedForCheckIn
		/// unchanged, so a pending check-in survives a save that clears this flag.
		/// </summary>
		public bool IsModified
		{
			get
			{
				return this.isModified;
			}
			set
			{
				if (value)
				{
					this.ModifiedForCheckIn = value;
				}
				this.isModified = value;
			}
		}

		public bool IsSaveAsSupported { get; set; }

		public bool IsUploadToExchangeSupported { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether export to JSON file is supported by the file.
		/// </summary>
		public bool IsExportToJsonSupported { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether text export is supported by the file.
		/// </summary>
		public bool IsTextExportSupported { get; set; }

		/// <summary>
		/// Type label shown in the file window. InitMeasurements computes it from the kinds of PM
		/// measures found, for example "OLTS, OPM".
		/// </summary>
		string displayFileType = "OLTS";

		/// <summary>
		/// Applies edited fields to measurements. It runs in three passes: map each caption to a
		/// fixed field name, record which location fields are present, then push every field to the
		/// chosen measurements and queue them for refresh.
		/// </summary>
		public void UpdateTestFile(List<Field> fields)
		{
			List<Field> pairedFields = new List<Field>();
			var resourceManager = ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>();
			foreach (Field tempField in fields)
			{
				var fieldLocalizedName = tempField.Name;

				// Captions are compared case-insensitively against both the localized resource
				// text and the English literal, so a field is recognized in either language.
				// Unrecognized fields keep their own Name.
				if (Ralsanex.FastReporter.Common.Properties.Resources.FiberId.ToLower() == tempField.Caption.ToLower() || tempField.Caption.ToLower() == "fiber id")
					fieldLocalizedName = "Fiber ID";
				else if (resourceManager.GetString("CABLE_ID").ToLower() == tempField.Caption.ToLower() || tempField.Caption.ToLower() == "cable id")
					fieldLocalizedName = "CABLE_ID";
				else if (resourceManager.GetString("LocationA").ToLower() == tempField.Caption.ToLower() || tempField.Caption.ToLower() == "location a")
					fieldLocalizedName = "Location A";
				else if (resourceManager.GetString("LocationB").ToLower() == tempField.Caption.ToLower() || tempField.Caption.ToLower() == "location b")
					fieldLocalizedName = "Location B";
				else if (resourceManager.GetString("Location").ToLower() == tempField.Caption.ToLower() || tempField.Caption.ToLower() == "location")
					fieldLocalizedName = "location";
				else if (!Utilities.IsCustomIdentifiersKey(tempField.Name))
					fieldLocalizedName = tempField.Name;

				Field pairedField = new Field(fieldLocalizedName, tempField.Caption, tempField.Value);
				pairedFields.Add(pairedField);
			}

            this.containLocation = false;
			this.containLocationA = false;

            var fileHasFiberId = false;
			// The location flags are only raised when more than one field arrives. A single-field
			// edit therefore leaves both flags false.
			if (pairedFields.Count > 1)
			{
				foreach (Field pairedField in pairedFields)
				{
					if (resourceManager.GetString("LocationA").ToLower() == pairedField.Caption.ToLower() || pairedField.Caption.ToLower() == "location a")
					{ this.containLocationA = true; }

					if (resourceManager.GetString("Location").ToLower() == pairedField.Caption.ToLower() || pairedField.Caption.ToLower() == "location")
					{ this.containLocation = true; }
				}
			}

			var measurements = new List<IMeasurement>();
			// If any selected measurement is an OltsMeasurment, the loop walks every measurement
			// in this file. Otherwise it walks only the selection.
			if (this.ContainOltsMeasurements(this.measurementWindowServices.SelectedMeasurements))
			{
				measurements = Measurements;
			}
			else
			{
				measurements = this.measurementWindowServices.SelectedMeasurements;
			}

			foreach (Field tempField in pairedFields)
			{
				// fileHasFiberId carries over from earlier fields. A "Fiber ID" caption sets it,
				// an Identifiers field replaces it with the HasFiberId result, and any other field
				// leaves it as it was.
				if (Ralsanex.FastReporter.Common.Properties.Resources.FiberId.ToLower() == tempField.Caption.ToLower() || tempField.Caption.ToLower() == "fiber id")
				{ fileHasFiberId = true; }
				else if (tempField.Name.Contains("Identifiers"))
				{ fileHasFiberId = this.HasFiberId(resourceManager, tempField); }

				foreach (var selectedMeasurement in measurements)
				{
					// Non-OLTS measurements, and every measurement once a fiber ID is present, are
					// updated only when they are in the current selection.
					if (!(selectedMeasurement is OltsMeasurment) || fileHasFiberId)
					{
						if (this.measurementWindowServices.SelectedMeasurements.Contains(selectedMeasurement))
						{
							selectedMeasurement.UpdateMeasurements(tempField);
							this.measurementWindowServices.MeasurementsToRefresh.Add(selectedMeasurement);
						}
					}
					else
					{
						// In this branch, OLTS measurements outside the selection are also updated
						// and queued for refresh. The exception is Comments, which is restricted
						// to selected measurements.
						if (tempField.Name == "Location A" && this.containLocationA && this.containLocation)
						{
							selectedMeasurement.UpdateMeasurements(tempField);
						}
						else if (tempField.Name == resourceManager.GetString("Comments"))
						{
							if (this.measurementWindowServices.SelectedMeasurements.Contains(selectedMeasurement))
								selectedMeasurement.UpdateMeasurements(tempField);

						}
						else
						{
							selectedMeasurement.UpdateMeasurements(tempField);
						}
						this.measurementWindowServices.MeasurementsToRefresh.Add(selectedMeasurement);
					}
				}
			}

			// Goes through the property, so ModifiedForCheckIn is raised as well.
			this.IsModified = true;
		}

		/// <summary>
		/// Reports whether the field's Name belongs to a field captioned as the fiber ID, in the
		/// Identification/Identifiers group of the first selected manual measurement.
		/// </summary>
		private bool HasFiberId(System.Resources.ResourceManager resourceManager, Field tempField)
		{
			var measurement = this.Measurements.FirstOrDefault(x => x.MeasurementReaderObject is ManualMeasurement && this.measurementWindowServices.SelectedMeasurements.Contains(x));
			if (measurement == null)
			{ return false; }

			// A missing tab or group key makes the indexers throw. The empty catch turns that into
			// a false result.
			try
			{
				var IsFiberId = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields.FirstOrDefault(x => x.Name.Equals(tempField.Name));
				if (IsFiberId != null)
				{
					if (Ralsanex.FastReporter.Common.Properties.Resources.FiberId.ToLower().Equals(IsFiberId.Caption.ToLower()))
						return true;
				}
			}
			catch
			{ }

			return false;
		}

		/// <summary>
		/// Scans the measurement window's current selection and stops at the first OltsMeasurment
		/// it finds. An empty selection gives false.
		/// </summary>
		private bool ContainOltsMeasurements(List<IMeasurement> list)
		{
			bool isPresent = false;
			foreach (var measurement in this.measurementWindowServices.SelectedMeasurements)
			{
				if (measurement is OltsMeasurment)
				{
					isPresent = true;
					break;
				}
			}
			return isPresent;
		}

		/// <summary>
		/// Updates the optical data.
		/// </summary>
		/// <param name="field">The field.</param>
		private void UpdateOpticalData(Field field)
		{
			// Dispatches on the fixed names produced by UpdateTestFile and on identifier slots:
			// Identifiers0 is the cable ID, Identifiers1 the fiber ID, Identifiers2 location A and
			// Identifiers3 location B. Names not listed are ignored.
			switch (field.Name)
			{
				case "Job ID":
					this.UpdateJobId(field);

					break;
				case "Fiber ID":
				case "Identifiers1":
					this.UpdateFiberId(field);

					break;
				case "CABLE_ID":
				case "Identifiers0":
					this.UpdateCableId(field);

					break;
				case "Company":
					this.UpdateCompany(field);

					break;
				case "Customer":
					this.UpdateCustomer(field);

					break;
				case "Comments":
					this.UpdateComments(field);

					break;
				case "location":
				case "Identifiers2":
				case "Location A":
					// When both a generic location field and a "Location A" field were sent, only
					// "Location A" writes location A. This stops the generic field from
					// overwriting it in the same batch.
					if (this.containLocation == true && this.containLocationA == true)
					{
						if (field.Name == "Location A")
							this.UpdateLocationA(field);
					}
					else
					{ this.UpdateLocationA(field); }

					break;
				case "Operator A":
					this.UpdateOperatorA(field);

					break;
				case "Identifiers3":
				case "Location B":
					this.UpdateLocationB(field);

					break;
				case "Operator B":
					this.UpdateOperatorB(field);

					break;
			}
		}

		/// <summary>
		/// Updates the Operator B of selected measurements.
		/// </summary>
		/// <param name="field">The field.</param>
		private void UpdateOperatorB(Field field)
		{
			// Like the other Update methods below, this walks every measurement in the file, not
			// just the selection. Each OLTS measurement whose value differs gets the value written
			// to its reader object and mirrored into its Identification data.
			foreach (var measurement in this.Measurements)
			{
				// The identification field is sent first to a measurement with empty
				// MeasurementData. The MeasurementData lookups that follow index into the
				// Identification tab and would throw on a missing key.
				if (measurement is OltsMeasurment && measurement.MeasurementData.Count == 0)
				{ measurement.UpdateMeasurements(this.identificationField); }
				if (measurement is OltsMeasurment && (measurement.MeasurementReaderObject as IMeasure).UnitOperatorB.Operator != field.DisplayValue)
				{
					(measurement.MeasurementReaderObject as IMeasure).UnitOperatorB.Operator = field.DisplayValue;
					this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
					measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields[field.Name].Value = field.Value;
					measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = this.GetOperators(measurement);
				}
				else
				{
					// Reached by non-OLTS measurements and by OLTS ones that already hold the
					// value. UpdatePmMeasurement then applies the field only if the measurement is
					// selected.
					this.UpdatePmMeasurement(measurement, field);
				}
			}
		}


		/// <summary>
		/// Updates the Location B of selected measurements.
		/// </summary>
		/// <param name="field">The field.</param>
		private void UpdateLocationB(Field field)
		{
			// Sent after a location change so the measurement updates its matching data.
			// UpdateLocationA and UpdateCableId do the same.
			var match = new Field("Match", string.Empty);
			foreach (var measurement in this.Measurements)
			{
				if (measurement is OltsMeasurment && measurement.MeasurementData.Count == 0)
				{ measurement.UpdateMeasurements(this.identificationField); }
				if (measurement is OltsMeasurment && ((measurement.MeasurementReaderObject as IMeasure).FiberInformation as FiberInformation).LocationB != field.DisplayValue)
				{
					((measurement.MeasurementReaderObject as IMeasure).FiberInformation as FiberInformation).LocationB = field.DisplayValue;
					this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
					measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers3"].Value = field.Value;
					// The "Locations" summary is rebuilt from the Identifiers2 and Identifiers3
					// values, so it must run after the Identifiers3 write above.
					measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = this.GetLocations(measurement);
					measurement.UpdateMeasurements(match);
				}
				else
				{
					this.UpdatePmMeasurement(measurement, field);
				}
			}
		}

		/// <summary>
		/// Updates the jobid of selected measurements.
		/// </summary>
		/// <param name="field">The field.</param>
		private void UpdateJobId(Field field)
		{
			foreach (var measurement in this.Measurements)
			{
				if (measurement is OltsMeasurment && measurement.MeasurementData.Count == 0)
				{ measurement.UpdateMeasurements(this.identificationField); }
				if (measurement is OltsMeasurment && (measurement.MeasurementReaderObject as IMeasure).JobInformation.Id != field.DisplayValue)
				{
					(measurement.MeasurementReaderObject as IMeasure).JobInformation.Id = field.DisplayValue;
					measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields[field.Name].Value = field.Value;
					this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
				}
				else
				{
					this.UpdatePmMeasurement(measurement, field);
				}
			}
		}

		/// <summary>
		/// Generic path for measurements not handled by an OLTS-specific branch. Only selected
		/// measurements receive the field and are queued for refresh.
		/// </summary>
		private void UpdatePmMeasurement(IMeasurement measurement, Field field)
		{
			if (this.measurementWindowServices.SelectedMeasurements.Contains(measurement))
			{
				measurement.UpdateMeasurements(field);
				this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
			}
		}

		/// <summary>
		/// Updates the Operator A of selected measurements.
		/// </summary>
		/// <param name="field">The field.</param>
		private void UpdateOperatorA(Field field)
		{
			foreach (var measurement in this.Measurements)
			{
				if (measurement is OltsMeasurment && measurement.MeasurementData.Count == 0)
				{ measurement.UpdateMeasurements(this.identificationField); }
				if (measurement is OltsMeasurment && (measurement.MeasurementReaderObject as IMeasure).UnitOperator.Operator != field.DisplayValue)
				{
					(measurement.MeasurementReaderObject as IMeasure).UnitOperator.Operator = field.DisplayValue;
					this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
					measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields[field.Name].Value = field.Value;
					// The "Operators" summary is rebuilt from both operator fields, so it follows
					// the write to the GeneralIdentification group above.
					measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = this.GetOperators(measurement);
				}
				else
				{
					this.UpdatePmMeasurement(measurement, field);
				}
			}
		}

		/// <summary>
		/// Updates the Location A of selected measurements.
		/// </summary>
		/// <param name="field">The field.</param>
		private void UpdateLocationA(Field field)
		{
			var match = new Field("Match", string.Empty);
			foreach (var measurement in this.Measurements)
			{
				if (measurement is OltsMeasurment && measurement.MeasurementData.Count == 0)
				{ measurement.UpdateMeasurements(this.identificationField); }
				if (measurement is OltsMeasurment && (measurement.MeasurementReaderObject as IMeasure).UnitOperator.Location != field.DisplayValue)
				{
					(measurement.MeasurementReaderObject as IMeasure).UnitOperator.Location = field.DisplayValue;
					this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
					measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers2"].Value = field.Value;
					measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = this.GetLocations(measurement);
					// Runs only for measurements whose location A actually changed. Unchanged ones
					// go through UpdatePmMeasurement instead.
					measurement.UpdateMeasurements(match);
				}
				else
				{
					this.UpdatePmMeasurement(measurement, field);
				}
			}
		}

		/// <summary>
		/// Updates the comment of selected measurements.
		/// </summary>
		/// <param name="field">The field.</param>
		private void UpdateComments(Field field)
		{
			foreach (var measurement in this.Measurements)
			{
				if (measurement is OltsMeasurment && measurement.MeasurementData.Count == 0)
				{ measurement.UpdateMeasurements(this.identificationField); }
				if (measurement is OltsMeasurment && ((measurement.MeasurementReaderObject as IMeasure).FiberInformation as FiberInformation).Comment != field.DisplayValue)
				{
					((measurement.MeasurementReaderObject as IMeasure).FiberInformation as FiberInformation).Comment = field.DisplayValue;
					this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
					// Comments are mirrored into the AdditionalInformation group rather than
					// GeneralIdentification or Identifiers.
					measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("AdditionalInformation")].Fields[field.Name].Value = field.Value;
				}
				else
				{
					this.UpdatePmMeasurement(measurement, field);
				}
			}
		}

		/// <summary>
		/// Updates the customer name of selected measurements.
		/// </summary>
		/// <param name="field">The field.</param>
		private void UpdateCustomer(Field field)
		{
			foreach (var measurement in this.Measurements)
			{
				if (measurement is OltsMeasurment && measurement.MeasurementData.Count == 0)
				{ measurement.UpdateMeasurements(this.identificationField); }
				if (measurement is OltsMeasurment && (measurement.MeasurementReaderObject as IMeasure).JobInformation.CustomerName != field.DisplayValue)
				{
					(measurement.MeasurementReaderObject as IMeasure).JobInformation.CustomerName = field.DisplayValue;
					this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
					measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields[field.Name].Value = field.Value;
				}
				else
				{
					this.UpdatePmMeasurement(measurement, field);
				}
			}
		}

		/// <summary>
		/// Updates the Company name of selected measurements.
		/// </summary>
		/// <param name="field">The field.</param>
		private void UpdateCompany(Field field)
		{
			foreach (var measurement in this.Measurements)
			{
				if (measurement is OltsMeasurment && measurement.MeasurementData.Count == 0)
				{ measurement.UpdateMeasurements(this.identificationField); }
				if (measurement is OltsMeasurment && (measurement.MeasurementReaderObject as IMeasure).JobInformation.CompanyName != field.DisplayValue)
				{
					(measurement.MeasurementReaderObject as IMeasure).JobInformation.CompanyName = field.DisplayValue;
					this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
					measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields[field.Name].Value = field.Value;
				}
				else
				{
					this.UpdatePmMeasurement(measurement, field);
				}
			}
		}

		/// <summary>
		/// Joins the two operator names with "; ", skipping empty values and a B equal to A.
		/// Example: A "X", B "Y" gives "X; Y"; A "X", B "X" gives "X"; A empty, B "Y" gives "Y".
		/// </summary>
		private string GetOperators(IMeasurement measurement)
		{
			var value = string.Empty;
			var opeatorA = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Operator A"].DisplayValue;
			var opeatorB = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Operator B"].DisplayValue;
			var lst = new List<string>();
			if (!string.IsNullOrEmpty(opeatorA))
				lst.Add(opeatorA);

			if (!string.IsNullOrEmpty(opeatorB) && !lst.Contains(opeatorB))
				lst.Add(opeatorB);

			foreach (var str in lst)
			{
				value = value + str + "; ";
			}
			// Trim removes any run of ';' and ' ' at either end. That drops the trailing
			// separator, and also any such characters at the edges of the names themselves.
			value = value.Trim("; ".ToCharArray());
			return value;
		}

		/// <summary>
		/// Builds the "Locations" summary from Identifiers2 and Identifiers3, using the same empty
		/// and duplicate rules and separator as GetOperators.
		/// </summary>
		private string GetLocations(IMeasurement measurement)
		{
			var value = string.Empty;
			var locationA = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers2"].DisplayValue;
			var locationB = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers3"].DisplayValue;
			var lst = new List<string>();
			if (!string.IsNullOrEmpty(locationA))
				lst.Add(locationA);

			if (!string.IsNullOrEmpty(locationB) && !lst.Contains(locationB))
				lst.Add(locationB);

			foreach (var str in lst)
			{
				value = value + str + "; ";
			}
			value = value.Trim("; ".ToCharArray());
			return value;


		}

		/// <summary>
		/// Updates the cable id of selected measurements.
		/// </summary>
		/// <param name="field">The field.</param>
		private void UpdateCableId(Field field)
		{
			var match = new Field("Match", string.Empty);
			foreach (var measurement in this.Measurements)
			{
				if (measurement is OltsMeasurment && measurement.MeasurementData.Count == 0)
				{ measurement.UpdateMeasurements(this.identificationField); }
				if (measurement is OltsMeasurment && (measurement.MeasurementReaderObject as IMeasure).CableInformation.Id != field.DisplayValue)
				{
					(measurement.MeasurementReaderObject as IMeasure).CableInformation.Id = field.DisplayValue;
					this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
					measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers0"].Value = field.Value;
					// The combined identifier summary is rebuilt only after Identifiers0 has been
					// written, so it reflects the new cable ID.
					measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = OltsProperties.CreateInstance().GetIdentifiers(measurement);
					measurement.UpdateMeasurements(match);
				}
				else
				{
					this.UpdatePmMeasurement(measurement, field);
				}
			}
		}

		/// <summary>
		/// Updates the fiber id of selected measurements.
		/// </summary>
		/// <param name="field">The field.</param>
		private void UpdateFiberId(Field field)
		{
			// Unlike the other Update methods, only selected measurements are changed. The
			// selection is fetched from the service repository rather than from the stored field.
			var selectedMeasurements = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements;
			var last = default(Field);
			foreach (var measurement in this.Measurements)
			{
				if (selectedMeasurements.Contains(measurement))
				{
					if (measurement is OltsMeasurment && measurement.MeasurementData.Count == 0)
					{ measurement.UpdateMeasurements(this.identificationField); }
					if (measurement is OltsMeasurment && (measurement.MeasurementReaderObject as IMeasure).FiberInformation.Id != field.DisplayValue)
					{
						measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value = field.Value;
						((IMeasure)measurement.MeasurementReaderObject).FiberInformation.Id = field.DisplayValue;
						measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = OltsProperties.CreateInstance().GetIdentifiers(measurement);
						this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
					}
					else
					{
						this.UpdatePmMeasurement(measurement, field);
					}
				}

				// Every measurement in the file receives a fresh "Match" field, whether it was
				// selected or changed or not.
				last = new Field("Match", string.Empty);
				measurement.UpdateMeasurements(last);
			}
		}

		/// <summary>
		/// SetFileStatus
		/// </summary>
		public void SetFileStatus()
		{
			this.Status = Verdict.NotTested;
			foreach (IMeasurement measurement in this.Measurements)
			{
				this.SetFileStatus(measurement.Status);
			}
		}

		/// <summary>
		/// SetFileStatus
		/// </summary>
		/// <param name="currentState"></param>
		private void SetFileStatus(Verdict currentState)
		{
			// Fail wins at once and stays, because neither later rule can replace a Fail. Example:
			// Pass, NotTested, Fail, Pass gives Pass, Pass, Fail, Fail.
			if (currentState == Verdict.Fail)
			{
				this.Status = currentState;
				return;
			}

			// A Pass is replaced by any later verdict that is not NotTested, so an untested
			// measurement does not downgrade a pass.
			if (this.Status == Verdict.Pass && (currentState != Verdict.NotTested))
			{
				this.Status = currentState;
				return;
			}

			// NotTested takes whatever verdict comes next, including another NotTested.
			if (this.Status == Verdict.NotTested)
			{
				this.Status = currentState;
			}
		}


		#endregion

		/// <summary>
		/// Builds the file from a freshly read optical file. Direction and the JSON flags are only
		/// meaningful after InitMeasurements has run.
		/// </summary>
		internal OltsFile(IOpticalFile oltsOpticalFile, string fileName, MeasurementDirection fileDirection)
		{
			this.FileName = fileName;
			this.IsReadOnly = Utilities.IsReadOnlyFile(fileName);
			this.DataReaderObject = oltsOpticalFile;
			this.opticalFile = oltsOpticalFile;

			this.measurementWindowServices = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
			this.MatchingInformation.Add(Ralsanex.FastReporter.Common.Properties.Resources.FiberId);
			this.InitMeasurements(oltsOpticalFile);
			this.SetFileStatus();
			// Overwrites the label InitMeasurements just computed with FileType ("OLTS" by
			// default) before the window info is built from it.
			this.displayFileType = this.FileType;
			this.InitFileWindowInfo();
			this.CalculateFiberCount();
			this.IsTextExportSupported = false;
			this.UpdateSaveSupported();
			this.UpdateSaveAsSupported();
			// SetDirection, called from InitMeasurements, has already set Direction.
			// Mixed-direction files cannot change direction.
			if (this.Direction == MeasurementDirection.AB_BA)
			{
				this.IsDirectionChangeSupported = false;
			}
			this.IsExportToJsonSupported = this.IsUploadToExchangeSupported = this.IsJsonExportAndUploadJsonSupported();
		}

		/// <summary>
		/// Builds a wrapper from another test file. The linked-slot dictionary is the same instance
		/// as the source file's, so CalculateFiberCount below adds entries to it as well.
		/// </summary>
		internal OltsFile(ITestFile testFile)
		{
			this.FileName = testFile.FileName;
			this.IsReadOnly = Utilities.IsReadOnlyFile(this.FileName);
			this.opticalFile = (IOpticalFile)testFile.DataReaderObject;
			this.IsTextExportSupported = false;
			this.DataReaderObject = testFile.DataReaderObject;
			if (testFile != null)
			{
				// The copied measurements stay in the list, and InitMeasurements then appends new
				// wrappers built from the same optical file.
				this.Measurements.AddRange(testFile.Measurements);
				this.LinkedMeasurements = testFile.LinkedMeasurements;
			}
			this.measurementWindowServices = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();

			this.MatchingInformation.Add(Ralsanex.FastReporter.Common.Properties.Resources.FiberId);
			this.InitMeasurements(this.opticalFile);
			this.SetFileStatus();

			this.InitFileWindowInfo();
			this.CalculateFiberCount();
			// Points every measurement, copied or new, back at this instance.
			foreach (var measurement in this.Measurements)
			{
				measurement.TestFile = this;
			}
			this.UpdateSaveSupported();
			this.UpdateSaveAsSupported();
			if (this.Direction == MeasurementDirection.AB_BA)
			{
				this.IsDirectionChangeSupported = false;
			}
			this.IsExportToJsonSupported = this.IsUploadToExchangeSupported = this.IsJsonExportAndUploadJsonSupported();

		}

		/// <summary>
		/// Both feature modes leave saving enabled.
		/// </summary>
		private void UpdateSaveSupported()
		{
			if (ServiceRepository.FastReporterHaService.GetService<FeatureController>().Mode == 1)
			{
				this.IsSaveSupported = true;
			}
			else
			{
				this.IsSaveSupported = true;
			}
		}

		private void CalculateFiberCount()
		{
			// Starts numbering after any existing slots and gives each OLTS measurement its own
			// one-item slot. Example: no existing slots and 3 measurements use keys 1, 2 and 3,
			// and FiberCount ends at 3. With 2 existing slots, keys start at 3.
			this.FiberCount = this.LinkedMeasurements.Count > 0 ? this.LinkedMeasurements.Count + 1 : 1;
			foreach (List<IMeasurement> linkedMeasurement in
				 this.Measurements.OfType<OltsMeasurment>().Select(measurement => new List<IMeasurement>(1) { measurement }))
			{
				this.LinkedMeasurements.Add(this.FiberCount, linkedMeasurement);
				this.FiberCount++;
			}
			// The loop leaves FiberCount one past the last key used. This brings it back, so an
			// empty file ends with FiberCount 0.
			this.FiberCount--;
		}

		private void InitFileWindowInfo()
		{
			// Collects the localized captions of the columns shown for this file. They become the
			// filter list stored under the "AllTypes" key.
			var matchingInformation = new List<string>();
			var statusField = new Field("Status", OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"), OltsProjectPropertiesSetting.GetStatus(this.Status));
			matchingInformation.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"));
			var dispFileType = new Field("Type", OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"), this.displayFileType);
			matchingInformation.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"));
			var dispFileDirection = new Field("Direction", OltsProjectPropertiesSetting.CommonResourceManager.GetString("Direction"), Utilities.GetDirectionString(this.Direction));
			matchingInformation.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Direction"));
			// The window fields take the name, folder and last-write time of the file currently at
			// FileName.
			var info = new FileInfo(this.FileName);
			var fullFileName = new Field("FullFileName", Ralsanex.FastReporter.OltsPlug.Properties.Resource.FullFileName, this.FileName);
			var fileName = new Field("FileName", OltsProjectPropertiesSetting.CommonResourceManager.GetString("FileName"), info.Name);
			matchingInformation.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("FileName"));
			var folder = new Field("Folder", OltsProjectPropertiesSetting.CommonResourceManager.GetString("Folder"), info.DirectoryName);
			matchingInformation.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Folder"));
			var modified = new Field("Date Modified", OltsProjectPropertiesSetting.CommonResourceManager.GetString("DateModified"), Utilities.GetTime(info.LastWriteTime, OltsApplicationPreference.ShowTimeDiff, OltsApplicationPreference.OltsTimeFormat));
			matchingInformation.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("DateModified"));

			var idFields = new FieldCollection();
			var id = new Field("Identifiers", OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers"), string.Empty);
			idFields.Add(id);

			this.FileWindowInfo = new FilesWindowInfo(statusField, dispFileType, dispFileDirection, fullFileName, idFields, fileName, modified, folder);
			this.FillFileWindowInfoPlugSpecificData();
			// The filter entry is added only once, so re-running this keeps the first column list.
			if (!this.FilterInfo.ContainsKey(OltsProjectPropertiesSetting.CommonResourceManager.GetString("AllTypes")))
			{
				this.FilterInfo.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("AllTypes"), matchingInformation);
			}
			info = null;
		}

		/// <summary>
		/// Wraps each supported measure as an OltsMeasurment, except PM measures with readings. Of
		/// those, only absolute-power readings in unit code 140001 are wrapped; the others just set
		/// a flag for the type label.
		/// </summary>
		private void InitMeasurements(IOpticalFile oltsOpticalFile)
		{
			bool hasOpmMeasurement = false;
			bool hasPpmMeasurement = false;
			foreach (IMeasure measurement in oltsOpticalFile.Measures)
			{
				if (OltsProjectPropertiesSetting.OltsSupportedMeasurement.Contains(measurement.MeasureType))
				{
					var pmMeasurement = measurement as PMMeasure;

					// A PM measure with no readings, or a measure that is not a PMMeasure, is
					// wrapped directly. Only the first reading is inspected.
					if (pmMeasurement != null && pmMeasurement.Measures.Count > 0)
					{
						var pmMeasureData = pmMeasurement.Measures[0];

						if (pmMeasureData.MeasurementMode == PMMeasurementMode.AbsolutePower && (int)pmMeasureData.MeasurementUnit == 140001)
						{
							var opmMeasurement = new OltsMeasurment(measurement, this);
							this.Measurements.Add(opmMeasurement);
						}
						else if (!pmMeasurement.Link.Equals(Guid.Empty))
						{
							hasPpmMeasurement = true;
						}
						else
						{
							hasOpmMeasurement = true;
						}
					}
					else
					{
						var oltsMeasurement = new OltsMeasurment(measurement, this);
						this.Measurements.Add(oltsMeasurement);
					}
				}
			}
			// Direction must be derived after Measurements is complete, since SetDirection reads
			// every wrapper.
			this.SetDirection();
			this.displayFileType = this.GetFileType(hasOpmMeasurement, hasPpmMeasurement);
		}

		/// <summary>
		/// Any AB_BA measurement makes the file AB_BA. AB doubles as the unset start, so the first
		/// non-AB direction D is adopted, and a later direction different from D gives AB_BA.
		/// Example: D then AB gives AB_BA, while AB then D gives D. An empty list gives AB.
		/// </summary>
		private void SetDirection()
		{
			MeasurementDirection measurementDirection = MeasurementDirection.AB;

			foreach (var measurement in this.Measurements)
			{
				if (measurement.Direction == MeasurementDirection.AB_BA)
				{
					measurementDirection = MeasurementDirection.AB_BA;
					break;
				}
				else
				{
					if (measurementDirection == MeasurementDirection.AB)
						measurementDirection = measurement.Direction;
					else if (measurementDirection != measurement.Direction)
					{
						measurementDirection = MeasurementDirection.AB_BA;
						break;
					}
				}
			}
			this.Direction = measurementDirection;
		}

		/// <summary>
		/// Maps the two flags to a label: OPM only gives "OLTS, OPM", PPM only gives "OLTS, PPM",
		/// both give "OLTS, OPM, PPM", and neither leaves "OLTS".
		/// </summary>
		private string GetFileType(bool hasOpmMeasurements, bool hasPpmMeasurements)
		{
			string fileType = "OLTS";
			if (hasOpmMeasurements && !hasPpmMeasurements)
			{
				fileType = "OLTS, OPM";
			}
			else if (!hasOpmMeasurements & hasPpmMeasurements)
			{
				fileType = "OLTS, PPM";
			}
			else if (hasOpmMeasurements & hasPpmMeasurements)
			{
				fileType = "OLTS, OPM, PPM";
			}
			return fileType;
		}

		#region ITestFileServer

		public string InstanceId { get; set; }

		public bool ModifiedForCheckIn { get; set; }

		public ServerState EcState { get; set; }

		/// <summary>
		/// Writes the optical data to the requested path and returns the save result. The two ref
		/// flags carry a "to all" answer across a batch, so the prompt appears once per batch.
		/// </summary>
		bool ITestFile.SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
		{
			bool saveStatus = false;
			saveAsFilesList = new List<string>();
			string fileName = strNewFilePath;
			bool isFileSave = false;
			// The extension check ignores case. Any extension other than .oltsx triggers the
			// prompt or the remembered answer.
			if (Path.GetExtension(strNewFilePath).ToLower() != ".oltsx".ToLower())
			{
				if (!isOkToAllMessage && !isNoToAllMessage)
				{
					string strMsg = string.Format(Resource.SavingFileWarningMsg, Path.GetFileName(strNewFilePath));
					MessageDialog msg = new MessageDialog(SystemIcons.Warning, System.Windows.Forms.Application.ProductName, strMsg, Resource.Cancel, new string[] { Resource.Yes, Resource.YesToAll, Resource.No, Resource.NoToAll, Resource.Cancel });
					msg.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);

					// Yes and Yes to all keep the requested path, while No and No to all switch
					// the extension. Example: "a.txt" becomes "a.oltsx". Cancel or closing the
					// dialog leaves isFileSave false, so nothing is written and false is returned.
					if (msg.SelectedButtonText == Resource.YesToAll)
					{
						isOkToAllMessage = true;
						isFileSave = true;
					}
					else if (msg.SelectedButtonText == Resource.Yes)
					{
						isFileSave = true;
					}
					else if (msg.SelectedButtonText == Resource.NoToAll)
					{
						isNoToAllMessage = true;
						isFileSave = true;
						fileName = Path.ChangeExtension(strNewFilePath, ".oltsx");
					}
					else if (msg.SelectedButtonText == Resource.No)
					{
						isFileSave = true;
						fileName = Path.ChangeExtension(strNewFilePath, ".oltsx");
					}
				}
				else if (isOkToAllMessage)
				{
					isFileSave = true;
				}
				else if (isNoToAllMessage)
				{
					isFileSave = true;
					fileName = Path.ChangeExtension(strNewFilePath, ".oltsx");
				}
			}
			else
			{
				isFileSave = true;
			}
			if (isFileSave)
			{
				SerializeLightFactory factory = new SerializeLightFactory();
				factory.SetFilePath(fileName);
				IOpticalFile opticalFile = this.DataReaderObject as IOpticalFile;
				// The actual factory save runs inside the callback, which records its result in
				// saveStatus. If the callback never runs, the method returns false.
				OltsMeasurment.SaveWithManualLossLimitsInDb(opticalFile, () => saveStatus = factory.SaveOpticalFile(opticalFile));
				// The path is listed even when the save reported failure.
				if (!saveAsFilesList.Contains(fileName))
				{
					saveAsFilesList.Add(fileName);
				}
			}
			return saveStatus;
		}

		public void UpdateFileDirection()
		{
		}

		/// <summary>
		/// Builds brief JSON for each selected measurement in this file, keyed by the JSON text.
		/// Each key maps to a one-item list naming the file, with no content bytes. Two
		/// measurements producing identical JSON would make Dictionary.Add throw.
		/// </summary>
		public Dictionary<string, List<Contracts.Classes.DorlerexExchangeComplementsInfo>> GetBriefJsonData()
		{
			Dictionary<string, List<Contracts.Classes.DorlerexExchangeComplementsInfo>> jsonBriefDictionary = new Dictionary<string, List<Contracts.Classes.DorlerexExchangeComplementsInfo>>();
			foreach (IMeasurement measurement in Measurements)
			{
				if (ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements.Contains(measurement))
				{
					OltsOpticalMeasurement briefJsonMeasurement = OltsToJsonConverter.ToOpticalMeasurement(measurement.MeasurementReaderObject as OltsMeasurement);
					jsonBriefDictionary.Add(OltsToJsonConverter.ToOpticalMeasurementJsonString(briefJsonMeasurement.brief), new List<Contracts.Classes.DorlerexExchangeComplementsInfo>() { new Contracts.Classes.DorlerexExchangeComplementsInfo(Path.GetFileName(FileName), (string)null, (byte[])null) });
				}
			}
			return jsonBriefDictionary;
		}

		#endregion

		/// <summary>
		/// Sent to an OLTS measurement whose MeasurementData is still empty, before the Update
		/// methods index into its Identification tab.
		/// </summary>
		private readonly Field identificationField = new Field("Identification", null);

		public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

		/// <summary>
		/// Both feature modes enable Save As. The .oltsx filter uses the "label(*.ext)|*.ext"
		/// file-dialog format and is added only once, however often this runs.
		/// </summary>
		private void UpdateSaveAsSupported()
		{
			if (ServiceRepository.FastReporterHaService.GetService<FeatureController>().Mode == 1)
			{
				this.IsSaveAsSupported = true;
			}
			else
			{
				this.IsSaveAsSupported = true;
			}
			var msg = string.Format("{0}(*.oltsx)|*.oltsx", Resource.OltsFiles);
			if (!this.SaveAsSupportedExtensions.Contains(msg))
				this.SaveAsSupportedExtensions.Add(msg);
		}

		/// <summary>
		/// Gets or sets a value indicating whether the file direction change is supported by Plug
		/// </summary>
		public bool IsDirectionChangeSupported { get; set; } = true;

		/// <summary>
		/// To fill the file window info plug specific data
		/// </summary>
		private void FillFileWindowInfoPlugSpecificData()
		{
			// The file-level identifiers come from the first measurement only. With no
			// measurements, the field keeps the empty value set in InitFileWindowInfo.
			if (this.Measurements != null && this.Measurements.Count > 0)
			{
				FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(this.Measurements[0]);
			}
		}

		/// <summary>
		/// The first measurement alone decides. An empty file, or one whose first reader object is
		/// not an OltsMeasurement, disables both JSON export and upload.
		/// </summary>
		private bool IsJsonExportAndUploadJsonSupported()
		{
			return this.Measurements.Count > 0 && this.Measurements[0].MeasurementReaderObject is OltsMeasurement;
		}
	}
}
