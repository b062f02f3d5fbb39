/*
 * Ppm1Measurement builds a power measurement for display from the test file's OpmResult. The
 * constructor creates the filter dictionary and then runs BuildMeasurementData. That fills the
 * identifier, status, one field per wavelength, the result table and the thresholds. Field names
 * are inserted into the power filter list just before TestDateTime as they are first seen.
 * UpdateMeasurements reruns parts of this build when the Threshold or Power Unit field changes.
 * Ppm1ResultInformation writes one table row per wavelength, with live, min and max power and
 * their statuses.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Com.Dorlerex.Models.Common;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.Olts.CommonClasses;
using Ralsanex.FastReporter.Olts.Optical;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.Olts.PPM1;
using Ralsanex.FastReporter.PPMPlug350.Classes;
using Ralsanex.FastReporter.PPMPlug350.OPM;
using Ralsanex.FastReporter.PPMPlug350.Properties;

namespace Ralsanex.FastReporter.PPMPlug350.PPM1
{
    internal sealed class Ppm1Measurement : BaseOpticalMeasurement
    {
        #region Constructors

        public Ppm1Measurement(ITestFile testFile) : base(testFile,
            ServiceRepository.ApplicationSetting, ServiceRepository.MatchingService)
        {
            // BuildFilterString must run before BuildMeasurementData, because building the
            // plug-specific fields reads and inserts into FilterInfo[Opm_Power_filter].
            MeasurementType = Common.Properties.Resources.Power;
            BuildFilterString();
            BuildMeasurementData();
        }

        #endregion

        #region Methods

        public override void BuildMeasurementData()
        {
            // The as-cast yields null when the reader object is not an OpticalMeasurement. Status
            // then keeps its previous value instead of being recomputed.
            OpticalMeasurement opticalMeasurement = MeasurementReaderObject as OpticalMeasurement;
            CustomIdentifier.FillFirstCustomIdentifier(opticalMeasurement, Common.Properties.Resources.FiberId);

            base.BuildMeasurementData();

            if (opticalMeasurement != null)
            {
                Status = Ppm1StatusCalculation.ConvertVerdict(
                    ((OpmResult) opticalMeasurement.Measurement).OpmResultData.Status);
            }

            MeasurementWindowInfo.Status.Value = OpmFileProcessing.GetStatus(Status);
            MeasurementWindowInfo.PlugSpecificFields = BuildPlugSpecificFields();
            BuildResultInformation();
            MeasurementThresholds = OpmPowerThresholdInformation.BuildThresholdInformation(this);
        }

        private FieldCollection BuildPlugSpecificFields()
        {
            FieldCollection fields = new FieldCollection();
            OpticalMeasurement opticalMeasurement = MeasurementReaderObject as OpticalMeasurement;

            if (opticalMeasurement != null)
            {
                OpmMeasurement[] opmMeasurements = ((OpmResult) opticalMeasurement.Measurement).OpmResultData.Measurements;
                foreach (OpmMeasurement opmMeasurement in opmMeasurements)
                {
                    // Name and key both derive from the formatted wavelength. For example, Length
                    // "1310 nm" gives the key "1310 nmpower" and a display name starting with "
                    // 1310 nm ".
                    string fieldName = " " + opmMeasurement.Wavelength.Formatted.Length + " " + Common.Properties.Resources.Power;
                    string fieldKey = opmMeasurement.Wavelength.Formatted.Length + "power";
                    // Only the first reading of each wavelength feeds the field value and its
                    // verdict.
                    string fieldValue = OpmPowerFileProcessing.GetPowerValue(opmMeasurement.Readings[0]);
                    Field field = new Field(fieldKey, fieldName, fieldValue);
                    field.SetVerdict(OpmFileProcessing.GetVerdict(opmMeasurement.Readings[0].Status));
                    field.ShowVerditInMeasurementWindow = true;

                    // The Contains check keeps names unique across repeated builds. Insertion at
                    // the index of TestDateTime keeps that entry last. With the default five-entry
                    // list, the first name lands at index 4, and a second wavelength lands after
                    // it.
                    if (!FilterInfo[Resource.Opm_Power_filter].Contains(fieldName))
                    {
                        FilterInfo[Resource.Opm_Power_filter].Insert(
                            FilterInfo[Resource.Opm_Power_filter].IndexOf(Common.Properties.Resources.TestDateTime),
                            fieldName);
                    }

                    fields.Add(field);
                }

                // Modulation is read from the first wavelength only and is added as a single
                // field.
                if (opmMeasurements[0].Modulation.HasValue)
                {
                    BuildModulationField(fields, opmMeasurements[0].Modulation);
                }
            }

            // Identification fields are appended after the power and modulation fields.
            MeasurementWindowIdentificationInformation.AddIdentificationInfoToMeasurementWindow(fields, this);

            return fields;
        }

        private void BuildModulationField(FieldCollection fields, int? modulation)
        {
            string modulationValue = PxFileProcessing.GetPpmModulationValue(modulation);
            

            // An empty modulation text adds neither a field nor a filter entry.
            if (!string.IsNullOrEmpty(modulationValue))
            {
                Field field = new Field(Resource.Modulation, 
                    Resource.Modulation, modulationValue);

                if (!FilterInfo[Resource.Opm_Power_filter].Contains(Resource.Modulation))
                {
                    FilterInfo[Resource.Opm_Power_filter].Insert(
                        FilterInfo[Resource.Opm_Power_filter].IndexOf(Common.Properties.Resources.TestDateTime),
                        Resource.Modulation);
                }

                fields.Add(field);
            }
        }

        protected override void BuildThreshold()
        {
            MeasurementThresholds = OpmPowerThresholdInformation.BuildThresholdInformation(this);
        }

        private void BuildFilterString()
        {
            // Replaces FilterInfo entirely. Names inserted by an earlier BuildPlugSpecificFields
            // are dropped, and the base lists are rebuilt from scratch.
            FilterInfo = new Dictionary<string, List<string>>
                {
                    { Resource.Opm_Power_filter, BuildPpmFilterString() },
                    { Common.Properties.Resources.MeasurementLocation, 
                        Common.UI.Controls.Services.FilterStrings.BuildLocationFilterString() },
                    { 
                        Common.Properties.Resources.MeasurementInstruments, 
                        Common.UI.Controls.Services.FilterStrings.BuildInstrumentsFilterString() },
                    { Common.Properties.Resources.MeasurementJob, 
                        Common.UI.Controls.Services.FilterStrings.BuildJobFilterString() },
                    { Common.Properties.Resources.MeasurementOperators, 
                        Common.UI.Controls.Services.FilterStrings.BuildOperatorsFilterString() }
                };
        }

        /// <summary>
        /// TestDateTime is the last entry and serves as the anchor before which per-wavelength
        /// power names and Modulation are inserted.
        /// </summary>
        private static List<string> BuildPpmFilterString()
        {
            return new List<string>
                {
                    Common.Properties.Resources.Status, 
                    Common.Properties.Resources.Identifiers,
                    Common.Properties.Resources.Type,
                    Common.Properties.Resources.Direction,
                    Common.Properties.Resources.TestDateTime
                };
        }

        public override void UpdateMeasurements(Field field)
        {
            OpticalMeasurement opticalMeasurement = MeasurementReaderObject as OpticalMeasurement;

            // Applying thresholds to the result data can change the reading statuses. For that
            // reason the measurement, its fields, the file status and file window text, and the
            // thresholds are all rebuilt afterwards, in that order.
            if(field.Name == "Threshold")
            {
                OpmFileProcessing.ApplyThresholds((opticalMeasurement?.Measurement as OpmResult)?.OpmResultData, ServiceRepository.ApplicationSetting);
                BuildMeasurementData();
                MeasurementWindowInfo.PlugSpecificFields = BuildPlugSpecificFields();
                (TestFile as BasePpm1File)?.SetFileWindowStatus();
                TestFile.FileWindowInfo.Status.Value = OpmFileProcessing.GetStatus(TestFile.Status);
                BuildThreshold();
            }
            else if(field.Name == "Power Unit")
            {
                // Existing field values are first overwritten in place for the new unit, then the
                // whole measurement data is rebuilt.
                UpdatePowerUnit(opticalMeasurement);
                BuildMeasurementData();
            }
            else
            {
                base.UpdateMeasurements(field);
            }
            
        }

        /// <summary>
        /// Rebuilds thresholds and the result table. It then writes the text of each Live reading
        /// into the field keyed by that wavelength, the same key that BuildPlugSpecificFields
        /// creates.
        /// </summary>
        private void UpdatePowerUnit(OpticalMeasurement opticalMeasurement)
        {
            MeasurementThresholds = OpmPowerThresholdInformation.BuildThresholdInformation(this);
            BuildResultInformation();
            OpmResultData opmResultData = ((OpmResult) opticalMeasurement?.Measurement)?.OpmResultData;

            if (opmResultData?.Measurements != null)
            {
                foreach (OpmMeasurement measurement in opmResultData?.Measurements)
                {
                    foreach (Reading reading in measurement.Readings)
                    {
                        if (reading.Kind == ReadingKind.Live)
                        {
                            string fieldKey = measurement.Wavelength.Formatted.Length + "power";
                            string fieldValue = OpmPowerFileProcessing.GetPowerValue(reading);
                            // If a wavelength has several Live readings, the last one written
                            // wins.
                            MeasurementWindowInfo.PlugSpecificFields[fieldKey].Value = fieldValue;
                        }
                    }
                }
            }
        }


        protected override void BuildResultInformation()
        {
            // Clearing first keeps a repeated build from adding a second result table.
            MeasurementResultData.Clear();
            MeasurementResultData.Add(Ppm1ResultInformation.FillPpmTable(this, 
                OpmBasePowerResultTable.BuildResultDataTable()));
        }

        #endregion
    }

    /// <summary>
    /// Reads the measurement's OpmResult directly and adds one row per OpmMeasurement to the table
    /// passed in. The caller supplies a table whose columns match the names written here.
    /// </summary>
    internal class Ppm1ResultInformation
    {
        public static ResultDataTable FillPpmTable(IMeasurement measurement, ResultDataTable resultTable)
        {
            foreach (OpmMeasurement opmMeasurement in ((OpmResult)((OpticalMeasurement)
                measurement.MeasurementReaderObject).Measurement).OpmResultData.Measurements)
            {
                DataRow resultRow = resultTable.NewRow();
                // Depends on MeasurementsIdFields already holding an "Identifiers" entry when the
                // table is filled.
                resultRow[Common.Properties.Resources.Identifiers] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value;
                resultRow[Common.Properties.Resources.Technology] = opmMeasurement.Wavelength.Name;
                // The direction column is always Downstream here, regardless of the measurement's
                // own direction.
                resultRow[Common.Properties.Resources.Direction] = Common.Properties.Resources.Downstream;

                // Takes the number before the first space and parses it culture-invariantly. For
                // example, "1490 nm" parses to 1490, which is then written back using the current
                // culture. Text not starting with a number throws a FormatException.
                double wavelength = double.Parse(opmMeasurement.Wavelength.Formatted.Length.Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture);
                resultRow[Common.Properties.Resources.Wavelength] = wavelength.ToString();
                resultRow[Resource.Modulation] = PxFileProcessing.GetPpmModulationValue(opmMeasurement.Modulation);

                Verdict status;
                // The same status variable is reused, and each FillReadingData call resets it
                // before the conversion that follows.
                resultRow[Common.Properties.Resources.Power] = FillReadingData(opmMeasurement, ReadingKind.Live, out status);
                resultRow["PowerStatus"] = Ppm1StatusCalculation.ConvertVerdict(status);

                resultRow[Resource.MinPowerReading] = FillReadingData(opmMeasurement, ReadingKind.Min, out status);
                resultRow["MinPowerStatus"] = Ppm1StatusCalculation.ConvertVerdict(status);

                resultRow[Resource.MaxPowerReading] = FillReadingData(opmMeasurement, ReadingKind.Max, out status);
                resultRow["MaxPowerStatus"] = Ppm1StatusCalculation.ConvertVerdict(status);


                resultTable.Rows.Add(resultRow);
            }

            return resultTable;
        }

        private static string FillReadingData(OpmMeasurement opmMeasurement, ReadingKind readingKind, out Verdict status)
        {
            // A missing reading of the requested kind leaves the status Unknown and an empty
            // cell.
            status = Verdict.Unknown;

            // Only the first reading of the requested kind is used; any later ones are ignored.
            Reading reading = opmMeasurement.Readings.FirstOrDefault(m => m.Kind == readingKind);

            if (reading == null)
            {
                return string.Empty;
            }

            status = reading.Status;

            return OpmPowerFileProcessing.GetPowerValue(reading);
        }
    }
}
