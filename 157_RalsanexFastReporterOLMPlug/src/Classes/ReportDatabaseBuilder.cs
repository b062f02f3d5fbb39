/*
 * Turns OLM measurements into rows of a report DataSet, one table at a time. BuidDb is the entry
 * point. In duplicate mode it only lists duplicated measurements. Otherwise it sets the shared
 * OtdrFormatter distance settings and, for each non-configuration measurement, picks a measurement
 * ID and runs the fill methods in a fixed order. Each fill method writes only to tables that exist
 * in the DataSet and returns quietly otherwise. IDs are derived from rows already written to
 * OLMGeneralInformation, "OLM+PPM Report" and MatchedMeasurements, so measurements that belong
 * together share one ID and later calls merge into earlier rows. State shared between calls is the
 * DataSet itself, the static formatter and, briefly, the thread UI culture.
 */
#region using declarations
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.Loopback;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.ContractLayer.Clients;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.Otdr.Services;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.ErrorCodes;

using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Kernos;
using Ralsanex.Umm;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Olm.ServerStubs;
using Ralsanex.Otdr.ServerStubs;
using LinkResult = Ralsanex.Olm.LinkResult;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Operations.Converters;
using Ralsanex.FastReporter.Common;

using Ralsanex.Otdr.Value;
using OlmConversions = Ralsanex.FastReporter.OtdrOlm.OtdrOlmConversionHelper;
using ConnectorTypes = Ralsanex.FastReporter.OtdrOlm.InstrumentsHandling.ConnectorTypes;
using ExportedElementDetail = Ralsanex.FastReporter.OtdrOlm.Csv.ExportColumns.ExportedElementDetail;
using OlmModeTypeExported = Ralsanex.FastReporter.OtdrOlm.Csv.ExportColumns.OlmModeTypeExported;

using OtdrOlmConnectorCombinationsProperties = Ralsanex.FastReporter.ProductManagement.Configurations.OtdrOlmModule.OtdrOlmConnectorCombinationsProperties;
using ConnectorCombConnectorTypes = Ralsanex.FastReporter.ProductManagement.Configurations.OtdrOlmModule.ConnectorTypes;
using OlmFileProcessing = Ralsanex.FastReporter.OLMPlug.Classes.LinkElementFillingHelpers.OlmFileProcessing;
using Ralsanex.Report.Module.Iolm;
using ThresholdsValidator = Ralsanex.Olm.ThresholdsValidator;
using Convert = System.Convert;
#endregion

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// Holds no fields; every method reads and writes the DataSet passed in, so the result of a
    /// call depends on what earlier calls have already left in the tables.
    /// </summary>
    public class ReportDatabaseBuilder
    {
        /// <summary>
        /// Fills report tables for a list of measurements. tableList decides the mode. With
        /// "DuplicateMeasurements" in it, nothing else is built. Otherwise tableList also gates the
        /// OLMGeneralInformation table inside FillOlmGeneralinformation, while every other table is
        /// gated only by its presence in dataSet. The DataSet must contain OLMGeneralInformation,
        /// because GetMeasurementId reads that table without checking for it.
        /// </summary>
        public void BuidDb(List<IMeasurement> measurement, DataSet dataSet, List<string> tableList)
        {
            int measurementId;
            // Duplicate mode: the service returns the measurements it judges duplicated, only
            // those become rows, and the method returns before any formatter setting or
            // per-measurement table is touched.
            if (tableList.Contains("DuplicateMeasurements"))
            {
                List<IMeasurement> duplicatedMeasurements = ServiceRepository.FastReporterHaService.GetService<IDuplicatedMeasurementsFinderService>().SearchDuplicatedMeasurements(measurement);
                FillDuplicateMeasurementInfo(dataSet, duplicatedMeasurements);
                return;
            }

            measurementId = 0;
            // These static formatter settings are read by every FormatDistance call below,
            // including those for element, section and threshold rows, so they are set once before
            // the loop; changing them elsewhere changes the text written into the tables.
            OtdrFormatter.CurrentFormatter.DistanceUnit = ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit;
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;

            foreach (IMeasurement selectedMeasurement in measurement)
            {
                // Entries whose type equals the IOLM config resource string get neither an ID nor
                // any rows.
                if (selectedMeasurement.MeasurementType == Resources.MeasurementTypeIOLM_Config)
                {
                    continue;
                }

                // The ID is computed before FillOlmGeneralinformation runs, since GetMeasurementId
                // inspects the rows that earlier iterations wrote. The first measurement in an
                // empty table gets 0, and a measurement matched to an earlier one reuses that
                // one's ID.
                measurementId = GetMeasurementId(selectedMeasurement, dataSet);
                OlmMeasurement olmMeasure = selectedMeasurement.MeasurementReaderObject as OlmMeasurement;
                // FillOlmGeneralinformation adds the OLMGeneralInformation and "OLM+PPM Report"
                // rows that GetMeasurementId and CheckIfMatchedMeasurements read on the next
                // iteration, so what one measurement writes here decides the ID of the next.
                FillOlmGeneralinformation(dataSet, selectedMeasurement, measurementId, olmMeasure, tableList);
                FillCustomIdentification(dataSet, selectedMeasurement, measurementId);
                FillCustomIdentifierConfiguration(dataSet, selectedMeasurement, measurementId);
                FillOlmCustomIdenfierConfiguration(dataSet, selectedMeasurement, measurementId);
                FillOlmResults(dataSet, olmMeasure, measurementId, selectedMeasurement);
                FillOlmThresholds(dataSet, olmMeasure, measurementId);
                FillOlmTable(dataSet, selectedMeasurement, measurementId, olmMeasure);
                FillLinkDefinitionTable(dataSet, olmMeasure, measurementId);
                FillOtdriomMatchWavelength(dataSet, selectedMeasurement);
            }
        }

        /// <summary>
        /// Adds one DuplicateMeasurements row per listed measurement whose runtime type is
        /// OlmMeasurment; other types in the list are skipped, and nothing happens when the table
        /// is missing.
        /// </summary>
        private void FillDuplicateMeasurementInfo(DataSet dsOlm, List<IMeasurement> listOfMeasurements)
        {
            if (!dsOlm.Tables.Contains("DuplicateMeasurements"))
            {
                return;
            }

            foreach (IMeasurement measurement in listOfMeasurements)
            {
                if (measurement is OlmMeasurment)
                {
                    DataRow row = dsOlm.Tables["DuplicateMeasurements"].NewRow();
                    BuildDuplicateMeasurementInfo(row, measurement);
                    dsOlm.Tables["DuplicateMeasurements"].Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Reads identification fields by group names resolved through the common resource manager
        /// but by literal field keys. The date and time are concatenated with no separator. The
        /// time uses ?. so a null time value leaves only the date, because string concatenation
        /// treats null as empty; the other fields are read with plain ToString.
        /// </summary>
        private void BuildDuplicateMeasurementInfo(DataRow row, IMeasurement measurement)
        {
            string identification = ServiceRepository.CommonResourceManager.GetString("Identification");
            string locationA = ServiceRepository.CommonResourceManager.GetString("LocationA");
            string generalIdentification = ServiceRepository.CommonResourceManager.GetString("GeneralIdentification");

            row["Unit Serial Number"] = measurement.MeasurementData[identification].GroupsList[locationA].Fields["Unit Serial Number"].Value.ToString();
            row["Test Date/Time"] = measurement.MeasurementData[identification].GroupsList[generalIdentification].Fields["Test date"].Value.ToString()
                + measurement.MeasurementData[identification].GroupsList[generalIdentification].Fields["Test time"].Value?.ToString();
            row["Identifiers"] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value.ToString();
            row["File Name"] = measurement.MeasurementData[identification].GroupsList[generalIdentification].Fields["FileName"].Value.ToString();
        }

        /// <summary>
        /// Writes at most one row per measurement, and only when expected link elements exist.
        /// Stage columns are filled in list order for the first three elements. With five expected
        /// elements, ElementTypeStage1 to ElementTypeStage3 are set and the last two are ignored;
        /// with one element only ElementTypeStage1 is set.
        /// </summary>
        private void FillLinkDefinitionTable(DataSet dataSet, OlmMeasurement olmMeasure, int measurementId)
        {
            if (!dataSet.Tables.Contains("OlmExpectedLinkElements"))
            {
                return;
            }

            DataRow row = null;
            int stage = 1;
            if (olmMeasure.ExpectedLinkElements != null && olmMeasure.ExpectedLinkElements.Count > 0)
            {
                row = dataSet.Tables["OlmExpectedLinkElements"].NewRow();
                foreach (LinkElement expectedElement in olmMeasure.ExpectedLinkElements)
                {
                    if (stage <= 3)
                    {
                        row["ElementTypeStage" + stage.ToString()] = GetSplitterRatio(expectedElement);
                        stage++;
                    }
                }
                dataSet.Tables["OlmExpectedLinkElements"].Rows.Add(row);
            }
        }

        /// <summary>
        /// Returns text for a splitter ratio. A null element gives an empty string. A ratio of 0
        /// gives entry 7 of OlmConstants.SplitterRatiosWithUnknownAndNone. Any other ratio gives
        /// "1:" followed by the ratio, so 32 gives "1:32". TwoByNSplitter is not read here, so
        /// every nonzero ratio is shown with a leading 1.
        /// </summary>
        private string GetSplitterRatio(LinkElement linkElement)
        {
            string splitterRatio = string.Empty;
            if (linkElement != null)
            {
                if (linkElement.SplitterRatio == 0)
                {
                    splitterRatio = OlmConstants.SplitterRatiosWithUnknownAndNone[7];
                }
                else
                {
                    splitterRatio = "1:" + linkElement.SplitterRatio.ToString();
                }
            }
            return splitterRatio;
        }

        /// <summary>
        /// Adds one OlmCustomIdentifiersConfiguration row for every identifier field, with no check
        /// for rows already written under the same ID, so a measurement that shares its ID with an
        /// earlier one adds another full set. The typed foreach casts each field to
        /// CustomIdentifierField at run time.
        /// </summary>
        private void FillOlmCustomIdenfierConfiguration(DataSet dataSet, IMeasurement selectedMeasurement, int measurementId)
        {
            DataRow row = null;
            if (!dataSet.Tables.Contains("OlmCustomIdentifiersConfiguration"))
            {
                return;
            }

            foreach (CustomIdentifierField identifierField in selectedMeasurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
            {
                row = dataSet.Tables["OlmCustomIdentifiersConfiguration"].NewRow();
                BuildCustomIdentifierConfiguration(identifierField, row, measurementId);
                dataSet.Tables["OlmCustomIdentifiersConfiguration"].Rows.Add(row);
            }
        }

        /// <summary>
        /// Writes the same rows as FillOlmCustomIdenfierConfiguration, but to
        /// CustomIdentifiersConfiguration and only once per ID. If any existing row already carries
        /// measurementId, the method returns, so when matched measurements share an ID only the
        /// first one's identifiers are kept.
        /// </summary>
        private void FillCustomIdentifierConfiguration(DataSet dataSet, IMeasurement selectedMeasurement, int measurementId)
        {
            DataRow row = null;
            bool alreadyPresent = false;
            if (!dataSet.Tables.Contains("CustomIdentifiersConfiguration"))
            {
                return;
            }

            DataTable configurationTable = dataSet.Tables["CustomIdentifiersConfiguration"];
            if (configurationTable.Rows.Count != 0)
            {
                foreach (DataRow existingRow in configurationTable.Rows)
                {
                    // The stored ID goes through ToString and Convert.ToInt32, so the comparison
                    // works whether the column holds an int or numeric text.
                    if (measurementId == Convert.ToInt32(existingRow["MeasurementID"].ToString()))
                    {
                        alreadyPresent = true;
                        break;
                    }
                }
            }

            if (alreadyPresent)
            {
                return;
            }

            foreach (CustomIdentifierField identifierField in selectedMeasurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
            {
                row = configurationTable.NewRow();
                BuildCustomIdentifierConfiguration(identifierField, row, measurementId);
                configurationTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Copies one identifier's caption, value and auto-increment settings (start, stop, step)
        /// into a row; both configuration fill methods use it, so both tables are written with the
        /// same column names.
        /// </summary>
        private void BuildCustomIdentifierConfiguration(CustomIdentifierField custIdField, DataRow dataRow, int measurementId)
        {
            dataRow["MeasurementID"] = measurementId;
            dataRow["IdentifierName"] = custIdField.Caption;
            dataRow["IdentifierValue"] = custIdField.Value;
            dataRow["IdentifierAutoIncrement"] = custIdField.AutoIncrement;
            dataRow["IdentifierIncrementStart"] = custIdField.Start;
            dataRow["IdentifierIncrementStop"] = custIdField.Stop;
            dataRow["IdentifierIncrementStep"] = custIdField.Step;
        }

        /// <summary>
        /// Chooses the ID under which this measurement's rows are stored. An empty
        /// OLMGeneralInformation gives 0. If CheckIfMatchedMeasurements reports a match, an
        /// existing row's ID is reused; otherwise the result is one more than the highest ID
        /// present. A match whose row cannot be found leaves the result at 0.
        /// </summary>
        internal int GetMeasurementId(IMeasurement selectedMeasurement, DataSet dataSet)
        {
            int measurementId;
            int highestId = 0;
            int resultId = 0;
            DataTable generalTable = dataSet.Tables["OLMGeneralInformation"];

            if (generalTable.Rows.Count == 0)
            {
                measurementId = 0;
            }
            else
            {
                string matchedMeasurementId;
                string fileName;
                bool found = false;
                // When the match comes from the matched-measurements tables, the out values name a
                // PPM measurement by its ID and file name. They stay empty when the only match is
                // that this iOLM file is already in the table.
                if (CheckIfMatchedMeasurements(selectedMeasurement, dataSet, out matchedMeasurementId, out fileName))
                {
                    // Same-file case first: an iOLM measurement whose full file name is already in
                    // the table takes that row's ID, so later measurements from the same iOLM file
                    // merge into that file's general-information row.
                    if (selectedMeasurement.TestFile.FileType == "iOLM")
                    {
                        string fullFileName = ((DockWindowInfo)selectedMeasurement.TestFile.FileWindowInfo).FullFileName.DisplayValue;
                        foreach (DataRow row in generalTable.Rows)
                        {
                            if (row["FullFileName"].ToString() == fullFileName)
                            {
                                resultId = Convert.ToInt32(row["MeasurementID"]);
                                found = true;
                                break;
                            }
                        }
                    }

                    // Otherwise the method looks for the row whose FullFileName and
                    // MeasurementMatchedId equal the PPM file name and ID returned by
                    // CheckIfMatchedMeasurements.
                    if (!found)
                    {
                        foreach (DataRow row in generalTable.Rows)
                        {
                            if (row["FullFileName"].ToString() == fileName && row["MeasurementMatchedId"].ToString() == matchedMeasurementId)
                            {
                                resultId = Convert.ToInt32(row["MeasurementID"]);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // No match means a new ID past the current maximum. With existing IDs 0, 1 and
                    // 3, the loop ends with highestId 3 and returns 4; a gap such as 2 is not
                    // reused.
                    foreach (DataRow row in generalTable.Rows)
                    {
                        int rowId = Convert.ToInt32(row["MeasurementID"]);
                        if (highestId <= rowId)
                        {
                            highestId = rowId;
                        }
                        // Recomputed on every row, so the value left after the last row is the one
                        // used.
                        resultId = highestId + 1;
                    }
                }
                measurementId = resultId;
            }
            return measurementId;
        }

        /// <summary>
        /// Reports whether the measurement belongs with rows already written. First test: an iOLM
        /// file whose full file name already appears in OLMGeneralInformation counts as matched,
        /// with both out strings left empty. Second test, run only if MatchedMeasurements exists:
        /// within this measurement's match group, a PPM row in "OLM+PPM Report" counts when its own
        /// match ID is the same and its OLMID has exactly one report row that is not iOLM. In that
        /// case the PPM row's MeasurementID and FileName are returned.
        /// </summary>
        private bool CheckIfMatchedMeasurements(IMeasurement measurement, DataSet dataSet, out string matchedMeasurementId, out string fileName)
        {
            matchedMeasurementId = string.Empty;
            fileName = string.Empty;
            bool isMatched = false;

            if (measurement.TestFile.FileType == "iOLM")
            {
                string fullFileName = ((DockWindowInfo)measurement.TestFile.FileWindowInfo).FullFileName.DisplayValue;
                foreach (DataRow row in dataSet.Tables["OLMGeneralInformation"].Rows)
                {
                    if (row["FullFileName"].ToString() == fullFileName)
                    {
                        isMatched = true;
                        break;
                    }
                }
            }

            if (!isMatched && dataSet.Tables.Contains("MatchedMeasurements"))
            {
                // Gives -1 when the measurement has no row in MatchedMeasurements; the select then
                // looks for rows whose matchid is -1.
                int matchId = GetMatchId(measurement, dataSet);
                DataRow[] matchedRows;
                try
                {
                    // If DataTable.Select throws, GetRowsbyMatchedId applies the same filter by
                    // comparing values as text.
                    matchedRows = dataSet.Tables["MatchedMeasurements"].Select("matchid=" + matchId.ToString());
                }
                catch
                {
                    matchedRows = GetRowsbyMatchedId(matchId, dataSet.Tables["MatchedMeasurements"]);
                }

                foreach (DataRow matchedRow in matchedRows)
                {
                    // Skips the group member that is this measurement itself, identified by both
                    // its ID and its full file name.
                    bool isSameMeasurement = matchedRow["MeasurementID"].ToString() == measurement.MeasurementWindowInfo.MeasurementId.DisplayValue
                        && matchedRow["FullFileName"].ToString() == ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.DisplayValue;
                    if (isSameMeasurement)
                    {
                        continue;
                    }

                    // Every PPM row of the report table is tried for each other group member; the
                    // first one that passes the test below ends the inner scan.
                    foreach (DataRow reportRow in dataSet.Tables["OLM+PPM Report"].Rows)
                    {
                        if (reportRow["MeasurementType"].ToString() != "PPM")
                        {
                            continue;
                        }

                        matchedMeasurementId = reportRow["MeasurementID"].ToString();
                        fileName = reportRow["FileName"].ToString();
                        // The PPM row's own match group, looked up by its file name and ID; it
                        // must equal matchId for the pair to count.
                        int ppmMatchId = GetMatchId(dataSet, fileName, matchedMeasurementId);
                        DataRow[] olmRows;
                        try
                        {
                            olmRows = dataSet.Tables["OLM+PPM Report"].Select("OLMID=" + reportRow["OLMID"]?.ToString());
                        }
                        catch
                        {
                            olmRows = GetRowsbyOlmId(dataSet.Tables["OLM+PPM Report"], reportRow["OLMID"].ToString());
                        }

                        // Three conditions must hold. The OLMID of this PPM row appears on exactly
                        // one report row. That row is not an iOLM row. Both measurements sit in
                        // the same match group. A PPM row whose OLMID also appears on another row
                        // fails the test.
                        if (olmRows.Length == 1 && matchId == ppmMatchId && olmRows[0]["MeasurementType"].ToString() != "iOLM")
                        {
                            isMatched = true;
                            break;
                        }
                    }

                    // Clears the outputs copied from the last PPM row tried, so a failed search
                    // hands back empty strings.
                    if (!isMatched)
                    {
                        matchedMeasurementId = string.Empty;
                        fileName = string.Empty;
                    }
                }
            }
            return isMatched;
        }

        /// <summary>
        /// Looks up the match group of a row identified by file name and ID; -1 when no row
        /// matches. int.Parse throws if the matchid text is not an integer.
        /// </summary>
        private int GetMatchId(DataSet dataSet, string fileName, string measurementId)
        {
            int matchId = -1;
            foreach (DataRow row in dataSet.Tables["MatchedMeasurements"].Rows)
            {
                if (row["MeasurementID"].ToString() == measurementId && row["FullFileName"].ToString() == fileName)
                {
                    matchId = int.Parse(row["matchid"].ToString());
                    break;
                }
            }
            return matchId;
        }

        /// <summary>
        /// Fallback for Select: collects, in table order, the rows whose OLMID text equals olmId.
        /// </summary>
        private DataRow[] GetRowsbyOlmId(DataTable dataTable, string olmId)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in dataTable.Rows)
            {
                if (row["OLMID"].ToString() == olmId)
                {
                    rows.Add(row);
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// Fallback for Select: compares matchid as text, so a match ID of 7 finds "7" but not
        /// "07".
        /// </summary>
        private DataRow[] GetRowsbyMatchedId(int matchId, DataTable table)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in table.Rows)
            {
                if (row["matchid"].ToString() == matchId.ToString())
                {
                    rows.Add(row);
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// Same lookup as the other GetMatchId overload, but the ID and full file name come from
        /// the measurement's window info. MatchedMeasurements must exist; its caller checks for
        /// that first.
        /// </summary>
        private int GetMatchId(IMeasurement measurement, DataSet dataSet)
        {
            int matchId = -1;
            string measurementId = measurement.MeasurementWindowInfo.MeasurementId.DisplayValue;
            string fullFileName = ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.DisplayValue;
            foreach (DataRow row in dataSet.Tables["MatchedMeasurements"].Rows)
            {
                if (row["MeasurementID"].ToString() == measurementId && row["FullFileName"].ToString() == fullFileName)
                {
                    matchId = int.Parse(row["matchid"].ToString());
                    break;
                }
            }
            return matchId;
        }

        /// <summary>
        /// Writes element and section rows by walking the link-view element list built for this
        /// single measurement. elementId and sectionId both advance once per node while
        /// OLMElementTable exists, so an element row's SectionID equals its ElementID. The do/while
        /// reads the head before testing, so the list must have at least one node. Verdicts and
        /// comments come from olmMeasure and its thresholds, not from the link view.
        /// </summary>
        public void FillOlmTable(DataSet dataSet, IMeasurement selectedMeasurement, int measurementId, OlmMeasurement olmMeasure)
        {
            int elementId = 0;
            int sectionId = 0;
            ThresholdItemCollection thresholds = selectedMeasurement.MeasurementThresholds;
            ITargtetMultiMeasurement targetMeasurement = TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(new List<IMeasurement> { selectedMeasurement }, OlmProperties.CreateInstance());
            targetMeasurement.SetElements();
            var node = targetMeasurement.LinkViewSpecific.ElementsLinkedList.Head;

            do
            {
                IElement element = node.Value[0] as IElement;
                LinkElement linkElement = element.OriginalLinkElement;

                if (dataSet.Tables.Contains("OLMElementTable"))
                {
                    DataRow elementRow;

                    // A section row is written when the element carries section data for the fiber
                    // before it. Its SectionID is elementId - 1, the ElementID of the previous
                    // element row. So the section before the third element (elementId 2) gets
                    // SectionID 1, and a section before the very first element would get -1.
                    if (element.SectionData != null && dataSet.Tables.Contains("OLMSectionTable"))
                    {
                        DataRow sectionRow = dataSet.Tables["OLMSectionTable"].NewRow();
                        sectionRow["MeasurementID"] = measurementId;
                        sectionRow["SectionID"] = elementId - 1;
                        sectionRow["Length"] = OtdrFormatter.CurrentFormatter.FormatDistance(element.PreviousFiberSectionLength.Value, false);
                        int wavelengthIndex = 0;
                        // Loss and attenuation go to numbered columns, starting at 1, in the order
                        // the wavelength entries are enumerated; the table needs one column pair
                        // per wavelength present.
                        foreach (var sectionData in element.SectionData.WavelengthSectionLossAttenuationData)
                        {
                            sectionRow["LossWavelength" + (wavelengthIndex + 1).ToString()] = sectionData.Value.Loss;
                            sectionRow["AttenuationWavelength" + (wavelengthIndex + 1).ToString()] = sectionData.Value.Attenuation;
                            wavelengthIndex++;
                        }
                        dataSet.Tables["OLMSectionTable"].Rows.Add(sectionRow);
                    }

                    // Nodes holding sub-elements: a sub-element merged on the left side first gets
                    // a "Group" row, built from its GroupElement, placed before that member. The
                    // group row reuses the current elementId, which is only incremented after the
                    // sub-element row, so the two rows share an ElementID.
                    if (node.Value.HasSubElement)
                    {
                        if (element.IsSubElement && element.CableElementDetails.MergedPosition == Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Left)
                        {
                            LinkElement groupElement = element.GroupElement;
                            elementRow = dataSet.Tables["OLMElementTable"].NewRow();
                            elementRow["MeasurementID"] = measurementId;
                            elementRow["SectionID"] = sectionId;
                            elementRow["ElementID"] = elementId;
                            elementRow["ElementType"] = "Group";
                            elementRow["IsSubElement"] = false;
                            if (ServiceRepository.ApplicationSetting.ShowVisualClue)
                            {
                                elementRow["ElementTypeChanged"] = linkElement.Changed;
                            }
                            else
                            {
                                elementRow["ElementTypeChanged"] = false;
                            }
                            elementRow["Location"] = OtdrFormatter.CurrentFormatter.FormatDistance(element.Position.Value, false);
                            AddElementLossReflectance(groupElement, elementRow, olmMeasure);
                            // The group row gets an empty comment; threshold descriptions are only
                            // computed for elements without sub-elements.
                            string comments = string.Empty;
                            elementRow["Comments"] = comments;
                            dataSet.Tables["OLMElementTable"].Rows.Add(elementRow);
                        }

                        elementRow = dataSet.Tables["OLMElementTable"].NewRow();
                        BuiltElementInformation(linkElement, elementRow, measurementId, elementId, thresholds, olmMeasure);
                        elementRow["SectionID"] = sectionId;
                        elementRow["IsSubElement"] = true;
                        // A negative ElementNumber leaves ElementNo unset on the row.
                        if (node.Value.ElementNumber >= 0)
                        {
                            elementRow["ElementNo"] = node.Value.ElementNumber;
                        }
                        dataSet.Tables["OLMElementTable"].Rows.Add(elementRow);
                        elementId++;
                    }
                    else
                    {
                        elementRow = dataSet.Tables["OLMElementTable"].NewRow();
                        BuiltElementInformation(linkElement, elementRow, measurementId, elementId, thresholds, olmMeasure);
                        elementRow["SectionID"] = sectionId;
                        if (node.Value.ElementNumber >= 0)
                        {
                            elementRow["ElementNo"] = node.Value.ElementNumber;
                        }
                        dataSet.Tables["OLMElementTable"].Rows.Add(elementRow);
                        elementId++;
                    }
                }

                // sectionId advances for every node, including nodes that produced no row because
                // OLMElementTable is missing.
                sectionId++;
                node = node.Next;
            }
            while (node != null);
        }

        /// <summary>
        /// Fills the common columns of one element row. ElementTypeChanged shows the element's
        /// Changed flag only when ShowVisualClue is on, and false otherwise. For an element without
        /// sub-elements, the Comments column collects threshold report descriptions; groups get an
        /// empty comment. Loss and reflectance per wavelength are added last by
        /// AddElementLossReflectance.
        /// </summary>
        private void BuiltElementInformation(LinkElement element, DataRow elementRow, int measurementId, int elementId, ThresholdItemCollection thresholds, OlmMeasurement olmMeasure)
        {
            elementRow["MeasurementID"] = measurementId;
            string elementType = GetElementType(element);
            elementRow["ElementID"] = elementId;
            if (ServiceRepository.ApplicationSetting.ShowVisualClue)
            {
                elementRow["ElementTypeChanged"] = element.Changed;
            }
            else
            {
                elementRow["ElementTypeChanged"] = false;
            }
            elementRow["IsSubElement"] = false;
            elementRow["ElementType"] = elementType;
            elementRow["Location"] = OtdrFormatter.CurrentFormatter.FormatDistance(element.Position, false);

            string comments = string.Empty;
            if (element.SubLinkElements.Count <= 0)
            {
                // The validator for comments is built with WavelengthsUsed[0], so the descriptions
                // reflect the first used wavelength only.
                ThresholdsValidator validator = new ThresholdsValidator(olmMeasure.Thresholds, olmMeasure.WavelengthsUsed[0], olmMeasure);
                CultureInfo currentUICulture = Thread.CurrentThread.CurrentUICulture;
                try
                {
                    // The UI culture is switched to en-US while the reports are produced, so text
                    // looked up by UI culture comes out in English. The finally block restores the
                    // caller's culture even if GetLinkReports throws.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-us");
                    foreach (LinkReport linkReport in validator.GetLinkReports(element))
                    {
                        // The first report sets the text; later descriptions are joined with line
                        // feeds. An empty description adds nothing once text exists, and a
                        // description already contained in the text, even as part of a longer one,
                        // is not added again.
                        if (string.IsNullOrEmpty(comments))
                        {
                            comments = linkReport.Description;
                        }
                        else if (!string.IsNullOrEmpty(linkReport.Description) && !comments.Contains(linkReport.Description))
                        {
                            comments = comments + "\n" + linkReport.Description;
                        }
                    }
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = currentUICulture;
                }
            }

            elementRow["Comments"] = comments;
            elementRow["ElementID"] = elementId;
            AddElementLossReflectance(element, elementRow, olmMeasure);
        }

        /// <summary>
        /// Writes per-wavelength columns for each physical event of the element. Event 1 goes to
        /// Wavelength1, LossWavelength1, ReflectanceWavelength1 and their Status columns, event 2
        /// to the columns ending in 2, and so on. A null event writes nothing, but the index still
        /// advances, so later events keep their positional column numbers. IsAddedbyUser is true
        /// only when the AddedByUser flag is set and ShowVisualClue is on.
        /// </summary>
        private void AddElementLossReflectance(LinkElement element, DataRow elementRow, OlmMeasurement olmMeasure)
        {
            if ((element.Status & LinkElementStatus.AddedByUser) == LinkElementStatus.AddedByUser && ServiceRepository.ApplicationSetting.ShowVisualClue)
            {
                elementRow["IsAddedbyUser"] = true;
            }
            else
            {
                elementRow["IsAddedbyUser"] = false;
            }

            int index = 0;
            foreach (OlmPhysicalEvent olmEvent in element.PhysicalEvents)
            {
                // A validator is built per event with that event's wavelength, so each verdict is
                // checked against the thresholds for its own wavelength.
                ThresholdsValidator validator = new ThresholdsValidator(olmMeasure.Thresholds, olmEvent.Wavelength, olmMeasure);
                OlmPhysicalEvent indexedEvent = element.PhysicalEvents[index];
                if (indexedEvent != null)
                {
                    string column = (index + 1).ToString();
                    string wavelength = string.Empty;
                    if (olmMeasure.OtdrTraceType == OtdrTraceType.Dwdm)
                    {
                        // DWDM wavelengths are shown from the raw value scaled by 1e9 with three
                        // decimals rather than through the formatter, so 1.5501e-6 gives "1550.100
                        // nm". The decimal separator follows the current culture, because
                        // ToString("F3") is given no culture.
                        wavelength = (indexedEvent.Wavelength * Math.Pow(10d, 9d)).ToString("F3") + " nm";
                    }
                    else
                    {
                        wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(indexedEvent.Wavelength, true);
                    }
                    elementRow["Wavelength" + column] = wavelength;

                    if (indexedEvent.PhysicalEvent != null)
                    {
                        // A NaN loss or reflectance means no value: the cell shows "---", the
                        // status is Unknown, and the validator is not called for it.
                        if (!double.IsNaN(indexedEvent.PhysicalEvent.Loss))
                        {
                            elementRow["LossWavelength" + column] = OtdrFormatter.CurrentFormatter.FormatLoss(indexedEvent.PhysicalEvent.Loss, indexedEvent.PhysicalEvent.Status);
                            elementRow["LossWavelength" + column + "Status"] = OlmFileProcessing.GetVerdictFromMeasureState(validator.ValidateLoss(element, indexedEvent.PhysicalEvent.Loss));
                        }
                        else
                        {
                            elementRow["LossWavelength" + column] = "---";
                            elementRow["LossWavelength" + column + "Status"] = Verdict.Unknown;
                        }

                        if (!double.IsNaN(indexedEvent.PhysicalEvent.Reflectance))
                        {
                            // The Saturated bit of the event status is handed to
                            // ValidateReflectance together with the value.
                            bool isSaturated = (indexedEvent.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated;
                            elementRow["ReflectanceWavelength" + column] = OtdrFormatter.CurrentFormatter.FormatReflectance(indexedEvent.PhysicalEvent.Reflectance, indexedEvent.PhysicalEvent.Status);
                            elementRow["ReflectanceWavelength" + column + "Status"] = OlmFileProcessing.GetVerdictFromMeasureState(validator.ValidateReflectance(element, indexedEvent.PhysicalEvent.Reflectance, isSaturated));
                        }
                        else
                        {
                            elementRow["ReflectanceWavelength" + column] = "---";
                            elementRow["ReflectanceWavelength" + column + "Status"] = Verdict.Unknown;
                        }
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// Builds the ElementType text. Any element with sub-elements is "Group" and gets no end
        /// marker. Otherwise the type name is used: for connectors and splices a custom name
        /// replaces it, and for splitters the ratio text is appended. Types not listed in the
        /// switch give an empty string. A start marker (A), end marker (B) or both (A B) is then
        /// appended, so a plain link-start connector reads "Connector (A)".
        /// </summary>
        private string GetElementType(LinkElement element)
        {
            string elementType = string.Empty;
            bool isGroup = false;
            if (element.SubLinkElements.Count != 0)
            {
                elementType = "Group";
                isGroup = true;
            }

            if (!isGroup)
            {
                switch (element.Type)
                {
                    case LinkElementType.Connector:
                        elementType = string.IsNullOrEmpty(element.CustomElementName) ? "Connector" : element.CustomElementName;
                        break;
                    case LinkElementType.Splice:
                        elementType = string.IsNullOrEmpty(element.CustomElementName) ? "Splice" : element.CustomElementName;
                        break;
                    case LinkElementType.Splitter:
                        elementType = string.Format("{0} {1}", "Splitter", OlmFileProcessing.GetSplitterRatio(element.SplitterRatio, element.TwoByNSplitter));
                        break;
                    case LinkElementType.OutOfRange:
                        elementType = "Out of range";
                        break;
                    case LinkElementType.Macrobend:
                        elementType = "Macrobend";
                        break;
                    case LinkElementType.Fault:
                        elementType = "Fault";
                        break;
                    case LinkElementType.Switch:
                        elementType = "Switch";
                        break;
                    case LinkElementType.Coupler:
                        elementType = "Coupler";
                        break;
                }
            }

            if (element.SubLinkElements.Count == 0)
            {
                bool isLinkStart = OlmFileProcessing.IsLinkStartElement(element);
                bool isLinkEnd = OtdrOlmElementsOperations.IsLinkEndElement(element);
                // The single & on bools evaluates both sides and gives the same result as &&. The
                // (A B) branch tests Status for exact equality with LinkStart | LinkEnd, so it
                // applies only when no other status flag is set.
                if (isLinkStart & !isLinkEnd)
                {
                    elementType += " (A)";
                }
                else if (isLinkEnd & !isLinkStart)
                {
                    elementType += " (B)";
                }
                else if (element.Status == (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd))
                {
                    elementType += " (A B)";
                }
            }
            return elementType;
        }

        /// <summary>
        /// Writes threshold rows for one measurement. It first gathers which splitter ratios and
        /// custom element names occur in the link, so that later only relevant custom thresholds
        /// get rows. Then it writes the link length limits. Last, from the certification
        /// thresholds, it writes one column per matching wavelength. Only OTDR thresholds that are
        /// BasicThreshold and have the measurement's fiber types count, and only the first three
        /// matching passes are written.
        /// </summary>
        public void FillOlmThresholds(DataSet dataSet, OlmMeasurement olmMeasure, int measurementId)
        {
            DataRow row = null;
            List<int> splitterRatios = new List<int>();
            List<int> twoByNSplitterRatios = new List<int>();
            List<string> customConnectors = new List<string>();
            List<string> customSplices = new List<string>();
            List<string> customCouplers = new List<string>();

            // Group elements contribute their sub-elements instead of themselves, so a splitter
            // inside a group still adds its ratio.
            foreach (LinkElement linkElement in olmMeasure.LinkElements)
            {
                if (linkElement.SubLinkElements.Count > 0)
                {
                    foreach (SubLinkElement subElement in linkElement.SubLinkElements)
                    {
                        AddPresentElementInfo(subElement, splitterRatios, twoByNSplitterRatios, customConnectors, customSplices, customCouplers);
                    }
                    continue;
                }
                AddPresentElementInfo(linkElement, splitterRatios, twoByNSplitterRatios, customConnectors, customSplices, customCouplers);
            }

            // Link length limits are written only when defined and applicable. Each goes into its
            // own row with the Fail value formatted as a distance, independent of wavelength.
            if (dataSet.Tables.Contains("OLMLinkLengthThresholds"))
            {
                if (olmMeasure.Thresholds.MaximumLinkLength != null && olmMeasure.Thresholds.MaximumLinkLength.Applicable)
                {
                    row = dataSet.Tables["OLMLinkLengthThresholds"].NewRow();
                    row["MeasurementID"] = measurementId;
                    row["LinkLengthCaption"] = "Max. link length:";
                    row["LinkLengthValue"] = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasure.Thresholds.MaximumLinkLength.Fail, true);
                    dataSet.Tables["OLMLinkLengthThresholds"].Rows.Add(row);
                }
                if (olmMeasure.Thresholds.MinimumLinkLength != null && olmMeasure.Thresholds.MinimumLinkLength.Applicable)
                {
                    row = dataSet.Tables["OLMLinkLengthThresholds"].NewRow();
                    row["MeasurementID"] = measurementId;
                    row["LinkLengthCaption"] = "Min. link length:";
                    row["LinkLengthValue"] = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasure.Thresholds.MinimumLinkLength.Fail, true);
                    dataSet.Tables["OLMLinkLengthThresholds"].Rows.Add(row);
                }
            }

            bool isFirstWavelength = true;
            int thresholdWavelengthCount = 1;
            // GetCertificationConfigurationName returns a Thresholds object, either the
            // measurement's own or one looked up by name. When it is null no wavelength threshold
            // rows are written, though the link length rows above may already exist.
            Thresholds certificationThresholds = GetCertificationConfigurationName(olmMeasure);
            // Per-wavelength thresholds from the measurement's own OTDR thresholds for the
            // selected type. They supply every limit below except the link loss limits, which come
            // from the certification threshold.
            List<BasicThreshold> wavelengthThresholds = OlmThresholdProcessing.GetThresholds(olmMeasure, olmMeasure.Thresholds.Otdr, olmMeasure.FiberTypes, ((ISelectionService)ServiceRepository.MeasurementWindowServices).SelectedType);

            if (certificationThresholds == null)
            {
                return;
            }

            foreach (OtdrThreshold otdrThreshold in certificationThresholds.Otdr)
            {
                BasicThreshold basicThreshold = otdrThreshold as BasicThreshold;
                if (basicThreshold == null || basicThreshold.FiberTypes != olmMeasure.FiberTypes || olmMeasure.WavelengthsUsed == null || olmMeasure.WavelengthsUsed.Length == 0)
                {
                    continue;
                }

                foreach (double wavelengthUsed in olmMeasure.WavelengthsUsed)
                {
                    double tempwavelength = wavelengthUsed;
                    // For DWDM traces each used wavelength is replaced by the first OTDR
                    // parameter's wavelength, so every pass compares the same value and a matching
                    // threshold matches once per used wavelength.
                    if (olmMeasure.OtdrTraceType == OtdrTraceType.Dwdm)
                    {
                        tempwavelength = olmMeasure.OtdrParameters[0].Wavelength;
                    }

                    // Both sides are rounded to 9 decimals before comparing. Wavelengths are in
                    // meters here, as the 1e9 scaling elsewhere shows, so values that round to the
                    // same nanometer compare equal.
                    if (Math.Round(tempwavelength, 9) == Math.Round(otdrThreshold.Wavelength, 9))
                    {
                        // Picks the first per-wavelength entry at the same wavelength or marked
                        // Wavelength.Any; FirstOrDefault yields null when none exists.
                        BasicThreshold wavelengthIndependentThreshold = wavelengthThresholds.FirstOrDefault(threshold =>
                            Math.Round(threshold.Wavelength, 9) == Math.Round(tempwavelength, 9) || (Wavelength)threshold.Wavelength == Wavelength.Any);
                        // The column label uses the certification threshold's NominalWavelength
                        // rounded to an integer, so 1310.4 becomes 1310 and is shown as "1310 nm".
                        BuildOlmThresholdInformation(dataSet, basicThreshold, (int)Math.Round(basicThreshold.NominalWavelength), measurementId, isFirstWavelength, splitterRatios, thresholdWavelengthCount, customConnectors, customSplices, customCouplers, twoByNSplitterRatios, wavelengthIndependentThreshold);
                        // Counts matches, not distinct wavelengths; the count selects WaveLength1,
                        // 2 or 3 in BuildOlmThresholdInformation.
                        thresholdWavelengthCount++;
                        if (isFirstWavelength)
                        {
                            isFirstWavelength = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records, without duplicates, what the link contains: 1xN splitter ratios, 2xN splitter
        /// ratios, and the custom names of connectors, splices and couplers. Splitters are checked
        /// first, so a splitter's custom name is never recorded. An element whose custom name is
        /// empty adds nothing.
        /// </summary>
        private void AddPresentElementInfo(BaseLinkElement element, List<int> splitterRatios, List<int> twoByNSplitterRatios, List<string> customConnectors, List<string> customSplices, List<string> customCouplers)
        {
            if (element.Type == LinkElementType.Splitter)
            {
                if (element.TwoByNSplitter)
                {
                    if (!twoByNSplitterRatios.Contains(element.SplitterRatio))
                    {
                        twoByNSplitterRatios.Add(element.SplitterRatio);
                    }
                }
                else if (!splitterRatios.Contains(element.SplitterRatio))
                {
                    splitterRatios.Add(element.SplitterRatio);
                }
            }
            else if (element.CustomElementName != string.Empty && element.Type == LinkElementType.Connector)
            {
                if (!customConnectors.Contains(element.CustomElementName))
                {
                    customConnectors.Add(element.CustomElementName);
                }
            }
            else if (element.CustomElementName != string.Empty && element.Type == LinkElementType.Splice)
            {
                if (!customSplices.Contains(element.CustomElementName))
                {
                    customSplices.Add(element.CustomElementName);
                }
            }
            else if (element.CustomElementName != string.Empty && element.Type == LinkElementType.Coupler && !customCouplers.Contains(element.CustomElementName))
            {
                customCouplers.Add(element.CustomElementName);
            }
        }

        /// <summary>
        /// Dispatches by pass number. Pass 1 creates the threshold rows for this measurement.
        /// Passes 2 and 3 only fill further columns of those rows. Later passes, or a missing
        /// OLMThresholds table, write nothing. The present-element lists matter only on pass 1.
        /// </summary>
        private void BuildOlmThresholdInformation(DataSet dataSet, BasicThreshold basicThreshold, int wavelength, int measurementId, bool isFirstWavelength, List<int> splitterRatioPresentList, int thresholdWavelengthcount, List<string> customConnectorPresentList, List<string> customSplicePresentList, List<string> customCouplerPresentList, List<int> twoByNSplitterRatioPresentList, BasicThreshold wavelengthIndependentThreshold)
        {
            DataRow valueRow = null;
            if (thresholdWavelengthcount > 3 || !dataSet.Tables.Contains("OLMThresholds"))
            {
                return;
            }

            switch (thresholdWavelengthcount)
            {
                case 1:
                    AddThresholdDataForFirstWavelength(dataSet, basicThreshold, wavelength, measurementId, splitterRatioPresentList, valueRow, customConnectorPresentList, customSplicePresentList, customCouplerPresentList, twoByNSplitterRatioPresentList, wavelengthIndependentThreshold);
                    break;
                case 2:
                case 3:
                    AddThresholdDataForOtherWavelength(dataSet, basicThreshold, wavelength, measurementId, thresholdWavelengthcount, wavelengthIndependentThreshold);
                    break;
            }
        }

        /// <summary>
        /// Fills column WaveLengthN of the rows that pass 1 created for this measurement. Fixed
        /// limits are found by caption. Splitter rows are found by caption prefix plus the ratio in
        /// ThresholdId. Custom rows are found by the ThresholdId marker plus the trimmed caption,
        /// since pass 1 indents those captions with three spaces. A limit not applicable at this
        /// wavelength leaves its cell unset, and a limit that got no row in pass 1 gets none here.
        /// </summary>
        private void AddThresholdDataForOtherWavelength(DataSet dataSet, BasicThreshold basicThreshold, int wavelength, int measurementId, int thresholdWavelengthcount, BasicThreshold wavelengthIndependentThreshold)
        {
            string column = "WaveLength" + thresholdWavelengthcount.ToString();

            foreach (DataRow row in dataSet.Tables["OLMThresholds"].Rows)
            {
                if (Convert.ToInt32(row["MeasurementID"].ToString()) != measurementId)
                {
                    continue;
                }

                string caption = row["Caption"].ToString();
                string thresholdId = row["ThresholdId"].ToString();

                if (caption == "Max. link loss")
                {
                    if (basicThreshold.MaximumSpanLoss.Applicable)
                    {
                        row[column] = !double.IsNaN(basicThreshold.MaximumSpanLoss.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(basicThreshold.MaximumSpanLoss.Fail, true) : "---";
                    }
                }
                else if (caption == "Min. link loss")
                {
                    if (basicThreshold.MinimumSpanLoss.Applicable)
                    {
                        row[column] = !double.IsNaN(basicThreshold.MinimumSpanLoss.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(basicThreshold.MinimumSpanLoss.Fail, true) : "---";
                    }
                }
                else if (caption == "Max. link ORL")
                {
                    if (wavelengthIndependentThreshold.SpanOrl.Applicable)
                    {
                        row[column] = !double.IsNaN(wavelengthIndependentThreshold.SpanOrl.Fail) ? OtdrFormatter.CurrentFormatter.FormatOrl(wavelengthIndependentThreshold.SpanOrl.Fail, true) : "---";
                    }
                }
                else if (caption == "Max. connector loss")
                {
                    if (wavelengthIndependentThreshold.ConnectorLoss.Applicable)
                    {
                        row[column] = !double.IsNaN(wavelengthIndependentThreshold.ConnectorLoss.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(wavelengthIndependentThreshold.ConnectorLoss.Fail, true) : "---";
                    }
                }
                else if (caption == "Reflectance")
                {
                    if (wavelengthIndependentThreshold.Reflectance.Applicable)
                    {
                        row[column] = !double.IsNaN(wavelengthIndependentThreshold.Reflectance.Fail) ? OtdrFormatter.CurrentFormatter.FormatReflectance(wavelengthIndependentThreshold.Reflectance.Fail, false, true) : "---";
                    }
                }
                else if (caption == "Max. splice loss")
                {
                    if (wavelengthIndependentThreshold.SpliceLoss.Applicable)
                    {
                        row[column] = !double.IsNaN(wavelengthIndependentThreshold.SpliceLoss.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(wavelengthIndependentThreshold.SpliceLoss.Fail, true) : "---";
                    }
                }
                else if (caption.Contains("Max. splitter loss (" + 1.ToString() + ":"))
                {
                    // Rows whose caption contains "Max. splitter loss (1:" take 1xN values and the
                    // next branch, with "(2:", takes 2xN values. ThresholdId holds the ratio, so a
                    // row with ThresholdId 32 receives the 1:32 splitter loss.
                    foreach (SplitterThreshold splitterThreshold in wavelengthIndependentThreshold.SplitterTypes)
                    {
                        if (Convert.ToInt32(row["ThresholdId"]) == splitterThreshold.Ratio)
                        {
                            row[column] = !double.IsNaN(splitterThreshold.Loss.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(splitterThreshold.Loss.Fail, true) : "---";
                        }
                    }
                }
                else if (caption.Contains("Max. splitter loss (" + 2.ToString() + ":"))
                {
                    foreach (SplitterThreshold splitterThreshold in wavelengthIndependentThreshold.TwoByNSplitterTypes)
                    {
                        if (Convert.ToInt32(row["ThresholdId"]) == splitterThreshold.Ratio)
                        {
                            row[column] = !double.IsNaN(splitterThreshold.Loss.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(splitterThreshold.Loss.Fail, true) : "---";
                        }
                    }
                }
                else if (thresholdId.Contains("CustomSpliceLoss"))
                {
                    // Custom rows are told apart by the ThresholdId markers set in pass 1. None of
                    // the marker strings contains another, so "CustomCouplerReflectance" rows are
                    // not caught by the "CustomCouplerLoss" or "CustomReflectance" tests.
                    foreach (NamedThreshold namedThreshold in wavelengthIndependentThreshold.NamedSpliceLoss)
                    {
                        if (caption.Trim().Equals(namedThreshold.Name) && namedThreshold.Value.Applicable)
                        {
                            row[column] = !double.IsNaN(namedThreshold.Value.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(namedThreshold.Value.Fail, true) : "---";
                        }
                    }
                }
                else if (thresholdId.Contains("CustomConnectorLoss"))
                {
                    foreach (NamedThreshold namedThreshold in wavelengthIndependentThreshold.NamedConnectorLoss)
                    {
                        if (caption.Trim().Equals(namedThreshold.Name) && namedThreshold.Value.Applicable)
                        {
                            row[column] = !double.IsNaN(namedThreshold.Value.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(namedThreshold.Value.Fail, true) : "---";
                        }
                    }
                }
                else if (thresholdId.Contains("CustomReflectance"))
                {
                    foreach (NamedThreshold namedThreshold in wavelengthIndependentThreshold.NamedReflectance)
                    {
                        if (caption.Trim().Equals(namedThreshold.Name) && namedThreshold.Value.Applicable)
                        {
                            row[column] = !double.IsNaN(namedThreshold.Value.Fail) ? OtdrFormatter.CurrentFormatter.FormatReflectance(namedThreshold.Value.Fail, false, true) : "---";
                        }
                    }
                }
                else if (thresholdId.Contains("CustomCouplerLoss"))
                {
                    foreach (NamedThreshold namedThreshold in wavelengthIndependentThreshold.NamedCouplerLoss)
                    {
                        if (caption.Trim().Equals(namedThreshold.Name) && namedThreshold.Value.Applicable)
                        {
                            row[column] = !double.IsNaN(namedThreshold.Value.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(namedThreshold.Value.Fail, true) : "---";
                        }
                    }
                }
                else if (thresholdId.Contains("CustomCouplerReflectance"))
                {
                    foreach (NamedThreshold namedThreshold in wavelengthIndependentThreshold.NamedCouplerReflectance)
                    {
                        if (caption.Trim().Equals(namedThreshold.Name) && namedThreshold.Value.Applicable)
                        {
                            row[column] = !double.IsNaN(namedThreshold.Value.Fail) ? OtdrFormatter.CurrentFormatter.FormatReflectance(namedThreshold.Value.Fail, false, true) : "---";
                        }
                    }
                }

                // Every row of this measurement gets this column's wavelength label, such as "1550
                // nm", including rows whose value cell stayed unset.
                row["Wavelength" + thresholdWavelengthcount.ToString() + "Value"] = wavelength.ToString() + " " + Unit.nm.ToString();
            }
        }

        /// <summary>
        /// Creates the OLMThresholds rows for the first matching wavelength, in this order. Maximum
        /// and minimum link loss come from the certification threshold. From the per-wavelength
        /// threshold come link ORL, splice loss, custom splice losses, connector loss, custom
        /// connector losses, reflectance, custom reflectances, custom coupler losses and
        /// reflectances, and 1xN and 2xN splitter losses. Later passes find these rows by caption,
        /// so the rows keep this order for all columns.
        /// </summary>
        private void AddThresholdDataForFirstWavelength(DataSet dataSet, BasicThreshold basicThreshold, int wavelength, int measurementId, List<int> splitterRatioPresentList, DataRow valueRow, List<string> customConnectorPresentList, List<string> customSplicePresentList, List<string> customCouplerPresentList, List<int> twoByNSplitterRatioPresentList, BasicThreshold wavelengthIndependentThreshold)
        {
            DataTable thresholdTable = dataSet.Tables["OLMThresholds"];

            // A NaN Fail value writes "---". A limit that is not applicable writes no row at all,
            // so later wavelengths cannot show it either.
            if (basicThreshold.MaximumSpanLoss.Applicable)
            {
                valueRow = thresholdTable.NewRow();
                valueRow["MeasurementID"] = measurementId;
                valueRow["Caption"] = "Max. link loss";
                valueRow["WaveLength1"] = !double.IsNaN(basicThreshold.MaximumSpanLoss.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(basicThreshold.MaximumSpanLoss.Fail, true) : "---";
                thresholdTable.Rows.Add(valueRow);
            }

            if (basicThreshold.MinimumSpanLoss.Applicable)
            {
                valueRow = thresholdTable.NewRow();
                valueRow["MeasurementID"] = measurementId;
                valueRow["Caption"] = "Min. link loss";
                valueRow["WaveLength1"] = !double.IsNaN(basicThreshold.MinimumSpanLoss.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(basicThreshold.MinimumSpanLoss.Fail, true) : "---";
                thresholdTable.Rows.Add(valueRow);
            }

            if (wavelengthIndependentThreshold.SpanOrl != null && wavelengthIndependentThreshold.SpanOrl.Applicable)
            {
                valueRow = thresholdTable.NewRow();
                valueRow["MeasurementID"] = measurementId;
                valueRow["Caption"] = "Max. link ORL";
                valueRow["WaveLength1"] = !double.IsNaN(wavelengthIndependentThreshold.SpanOrl.Fail) ? OtdrFormatter.CurrentFormatter.FormatOrl(wavelengthIndependentThreshold.SpanOrl.Fail, true) : "---";
                thresholdTable.Rows.Add(valueRow);
            }

            if (wavelengthIndependentThreshold.SpliceLoss != null && wavelengthIndependentThreshold.SpliceLoss.Applicable)
            {
                valueRow = thresholdTable.NewRow();
                valueRow["MeasurementID"] = measurementId;
                valueRow["Caption"] = "Max. splice loss";
                valueRow["WaveLength1"] = !double.IsNaN(wavelengthIndependentThreshold.SpliceLoss.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(wavelengthIndependentThreshold.SpliceLoss.Fail, true) : "---";
                thresholdTable.Rows.Add(valueRow);
            }

            if (wavelengthIndependentThreshold.NamedSpliceLoss != null && wavelengthIndependentThreshold.NamedSpliceLoss.Count > 0)
            {
                foreach (NamedThreshold namedThreshold in wavelengthIndependentThreshold.NamedSpliceLoss)
                {
                    if (customSplicePresentList.Contains(namedThreshold.Name) && namedThreshold.Value.Applicable)
                    {
                        valueRow = thresholdTable.NewRow();
                        valueRow["MeasurementID"] = measurementId;
                        // Custom rows get a caption indented by three spaces plus a ThresholdId
                        // marker, and only for names recorded by AddPresentElementInfo. A named
                        // threshold whose element does not occur in the link is left out.
                        valueRow["Caption"] = "   " + namedThreshold.Name;
                        valueRow["ThresholdId"] = "CustomSpliceLoss";
                        valueRow["WaveLength1"] = !double.IsNaN(namedThreshold.Value.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(namedThreshold.Value.Fail, true) : "---";
                        thresholdTable.Rows.Add(valueRow);
                    }
                }
            }

            if (wavelengthIndependentThreshold.ConnectorLoss != null && wavelengthIndependentThreshold.ConnectorLoss.Applicable)
            {
                valueRow = thresholdTable.NewRow();
                valueRow["MeasurementID"] = measurementId;
                valueRow["Caption"] = "Max. connector loss";
                valueRow["WaveLength1"] = !double.IsNaN(wavelengthIndependentThreshold.ConnectorLoss.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(wavelengthIndependentThreshold.ConnectorLoss.Fail, true) : "---";
                thresholdTable.Rows.Add(valueRow);
            }

            if (wavelengthIndependentThreshold.NamedConnectorLoss != null && wavelengthIndependentThreshold.NamedConnectorLoss.Count > 0)
            {
                foreach (NamedThreshold namedThreshold in wavelengthIndependentThreshold.NamedConnectorLoss)
                {
                    if (customConnectorPresentList.Contains(namedThreshold.Name) && namedThreshold.Value.Applicable)
                    {
                        valueRow = thresholdTable.NewRow();
                        valueRow["MeasurementID"] = measurementId;
                        valueRow["Caption"] = "   " + namedThreshold.Name;
                        valueRow["ThresholdId"] = "CustomConnectorLoss";
                        valueRow["WaveLength1"] = !double.IsNaN(namedThreshold.Value.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(namedThreshold.Value.Fail, true) : "---";
                        thresholdTable.Rows.Add(valueRow);
                    }
                }
            }

            if (wavelengthIndependentThreshold.Reflectance != null && wavelengthIndependentThreshold.Reflectance.Applicable)
            {
                valueRow = thresholdTable.NewRow();
                valueRow["MeasurementID"] = measurementId;
                valueRow["Caption"] = "Reflectance";
                valueRow["WaveLength1"] = !double.IsNaN(wavelengthIndependentThreshold.Reflectance.Fail) ? OtdrFormatter.CurrentFormatter.FormatReflectance(wavelengthIndependentThreshold.Reflectance.Fail, false, true) : "---";
                thresholdTable.Rows.Add(valueRow);
            }

            if (wavelengthIndependentThreshold.NamedReflectance != null && wavelengthIndependentThreshold.NamedReflectance.Count > 0)
            {
                foreach (NamedThreshold namedThreshold in wavelengthIndependentThreshold.NamedReflectance)
                {
                    // Named reflectance rows are filtered by the custom connector names found in
                    // the link.
                    if (customConnectorPresentList.Contains(namedThreshold.Name) && namedThreshold.Value.Applicable)
                    {
                        valueRow = thresholdTable.NewRow();
                        valueRow["MeasurementID"] = measurementId;
                        valueRow["Caption"] = "   " + namedThreshold.Name;
                        valueRow["ThresholdId"] = "CustomReflectance";
                        valueRow["WaveLength1"] = !double.IsNaN(namedThreshold.Value.Fail) ? OtdrFormatter.CurrentFormatter.FormatReflectance(namedThreshold.Value.Fail, false, true) : "---";
                        thresholdTable.Rows.Add(valueRow);
                    }
                }
            }

            if (wavelengthIndependentThreshold.NamedCouplerLoss != null && wavelengthIndependentThreshold.NamedCouplerLoss.Count > 0)
            {
                foreach (NamedThreshold namedThreshold in wavelengthIndependentThreshold.NamedCouplerLoss)
                {
                    if (customCouplerPresentList.Contains(namedThreshold.Name) && namedThreshold.Value.Applicable)
                    {
                        valueRow = thresholdTable.NewRow();
                        valueRow["MeasurementID"] = measurementId;
                        valueRow["Caption"] = "   " + namedThreshold.Name;
                        valueRow["ThresholdId"] = "CustomCouplerLoss";
                        valueRow["WaveLength1"] = !double.IsNaN(namedThreshold.Value.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(namedThreshold.Value.Fail, true) : "---";
                        thresholdTable.Rows.Add(valueRow);
                    }
                }
            }

            if (wavelengthIndependentThreshold.NamedCouplerReflectance != null && wavelengthIndependentThreshold.NamedCouplerReflectance.Count > 0)
            {
                foreach (NamedThreshold namedThreshold in wavelengthIndependentThreshold.NamedCouplerReflectance)
                {
                    if (customCouplerPresentList.Contains(namedThreshold.Name) && namedThreshold.Value.Applicable)
                    {
                        valueRow = thresholdTable.NewRow();
                        valueRow["MeasurementID"] = measurementId;
                        valueRow["Caption"] = "   " + namedThreshold.Name;
                        valueRow["ThresholdId"] = "CustomCouplerReflectance";
                        valueRow["WaveLength1"] = !double.IsNaN(namedThreshold.Value.Fail) ? OtdrFormatter.CurrentFormatter.FormatReflectance(namedThreshold.Value.Fail, false, true) : "---";
                        thresholdTable.Rows.Add(valueRow);
                    }
                }
            }

            // Splitter rows are written only for ratios present in the link. The ratio goes into
            // ThresholdId, with a caption such as "Max. splitter loss (1:32)" or, for 2xN
            // splitters, "Max. splitter loss (2:32)".
            foreach (SplitterThreshold splitterThreshold in wavelengthIndependentThreshold.SplitterTypes)
            {
                if (splitterRatioPresentList.Contains(splitterThreshold.Ratio) && splitterThreshold.Loss.Applicable)
                {
                    valueRow = thresholdTable.NewRow();
                    valueRow["MeasurementID"] = measurementId;
                    valueRow["ThresholdId"] = splitterThreshold.Ratio;
                    valueRow["Caption"] = "Max. splitter loss (" + 1.ToString() + ":" + splitterThreshold.Ratio.ToString() + ")";
                    valueRow["WaveLength1"] = !double.IsNaN(splitterThreshold.Loss.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(splitterThreshold.Loss.Fail, true) : "---";
                    thresholdTable.Rows.Add(valueRow);
                }
            }

            foreach (SplitterThreshold splitterThreshold in wavelengthIndependentThreshold.TwoByNSplitterTypes)
            {
                if (twoByNSplitterRatioPresentList.Contains(splitterThreshold.Ratio) && splitterThreshold.Loss.Applicable)
                {
                    valueRow = thresholdTable.NewRow();
                    valueRow["MeasurementID"] = measurementId;
                    valueRow["ThresholdId"] = splitterThreshold.Ratio;
                    valueRow["Caption"] = "Max. splitter loss (" + 2.ToString() + ":" + splitterThreshold.Ratio.ToString() + ")";
                    valueRow["WaveLength1"] = !double.IsNaN(splitterThreshold.Loss.Fail) ? OtdrFormatter.CurrentFormatter.FormatLoss(splitterThreshold.Loss.Fail, true) : "---";
                    thresholdTable.Rows.Add(valueRow);
                }
            }

            // Labels every row of this measurement with this pass's wavelength, including rows
            // written for the same ID by an earlier measurement.
            foreach (DataRow row in thresholdTable.Rows)
            {
                if (Convert.ToInt32(row["MeasurementID"].ToString()) == measurementId)
                {
                    row["Wavelength1Value"] = wavelength.ToString() + " " + Unit.nm.ToString();
                }
            }
        }

        /// <summary>
        /// Adds one OlmResults row per link result; a null LinkResults list or a missing table
        /// writes nothing.
        /// </summary>
        internal void FillOlmResults(DataSet dataSet, OlmMeasurement olmMeasure, int measurementId, IMeasurement measurement)
        {
            if (olmMeasure.LinkResults == null)
            {
                return;
            }

            foreach (LinkResult linkResult in olmMeasure.LinkResults)
            {
                DataRow row = null;
                if (dataSet.Tables.Contains("OlmResults"))
                {
                    row = dataSet.Tables["OlmResults"].NewRow();
                    BuildOlmResults(linkResult, row, measurementId, measurement);
                    dataSet.Tables["OlmResults"].Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Fills one result row: wavelength, link ORL and link loss with their verdicts, and the
        /// propagation delay for multimode measurements. The trace type is read from the
        /// OlmMeasurement reader or, for a bidirectional reader, from its AB measurement.
        /// </summary>
        private void BuildOlmResults(LinkResult linkResult, DataRow newRow, int measurementId, IMeasurement measurement)
        {
            newRow["MeasurementID"] = measurementId;
            string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);

            OlmMeasurement olmMeasure = null;
            if (measurement.MeasurementReaderObject is OlmMeasurement)
            {
                olmMeasure = measurement.MeasurementReaderObject as OlmMeasurement;
            }
            else if (measurement.MeasurementReaderObject is OlmBidirectionalMeasurement)
            {
                olmMeasure = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB;
            }

            // DWDM wavelengths are written as the value scaled by 1e9 with three decimals and no
            // unit, so 1.5501e-6 gives "1550.100".
            if (olmMeasure.OtdrTraceType == OtdrTraceType.Dwdm)
            {
                wavelength = (linkResult.Wavelength * Math.Pow(10d, 9d)).ToString("F3");
            }
            newRow["Wavelength"] = wavelength;

            newRow["LinkORL"] = OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl, false);
            // Verdicts are computed only for real numbers. A NaN still goes through the formatter
            // for display but gets Unknown.
            if (!double.IsNaN(linkResult.Orl))
            {
                newRow["LinkORLStatus"] = GetOrlStatus(linkResult, measurement);
            }
            else
            {
                newRow["LinkORLStatus"] = Verdict.Unknown;
            }

            // An underestimated loss is formatted with the UnderEstimatedLoss status, and
            // GetLossStatus passes the same flag to the validator.
            EventStatus lossStatus = linkResult.UnderEstimatedLoss ? EventStatus.UnderEstimatedLoss : EventStatus.None;
            newRow["LinkLoss"] = OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss, lossStatus, false);
            if (!double.IsNaN(linkResult.Loss))
            {
                newRow["LinkLossStatus"] = GetLossStatus(linkResult, measurement);
            }
            else
            {
                newRow["LinkLossStatus"] = Verdict.Unknown;
            }

            OlmMeasurement readerMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
            if (readerMeasurement != null && OlmConversions.IsMultiModeMeasurement(readerMeasurement))
            {
                // The delay is multiplied by 1e6 and formatted through FormatLoss. Only an
                // OlmMeasurement reader qualifies; a bidirectional reader writes nothing here.
                newRow["PropagationDelay"] = OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.PropagationDelay * 1e+06, false);
            }
        }

        /// <summary>
        /// Verdict for link ORL against the measurement's thresholds at the result's wavelength. It
        /// casts the reader object to OlmMeasurement directly, without the bidirectional branch
        /// used in BuildOlmResults.
        /// </summary>
        internal Verdict GetOrlStatus(LinkResult linkResult, IMeasurement measurement)
        {
            OlmMeasurement olmMeasure = measurement.MeasurementReaderObject as OlmMeasurement;
            ThresholdsValidator validator = new ThresholdsValidator(olmMeasure.Thresholds, linkResult.Wavelength, olmMeasure);
            return OlmFileProcessing.GetVerdictFromMeasureState(validator.ValidateLinkOrl(linkResult.Orl));
        }

        /// <summary>
        /// Verdict for link loss; ValidateLinkLoss receives the loss together with the
        /// underestimated flag.
        /// </summary>
        internal Verdict GetLossStatus(LinkResult linkResult, IMeasurement measurement)
        {
            OlmMeasurement olmMeasure = measurement.MeasurementReaderObject as OlmMeasurement;
            ThresholdsValidator validator = new ThresholdsValidator(olmMeasure.Thresholds, linkResult.Wavelength, olmMeasure);
            return OlmFileProcessing.GetVerdictFromMeasureState(validator.ValidateLinkLoss(linkResult.Loss, linkResult.UnderEstimatedLoss));
        }

        /// <summary>
        /// Fills the test-parameter columns of a general-information row. For the IOR and
        /// backscatter columns it uses the first OTDR parameter set for multimode measurements, and
        /// the set at 1550 nm (1550e-9 m) otherwise. If no such set exists, those two columns keep
        /// their previous values.
        /// </summary>
        private void BuildTestSettingsTestParameters(OlmMeasurement olmMeasure, DataRow newRow)
        {
            newRow["Wavelengths"] = GetWavelengthString(olmMeasure);
            newRow["LaunchFiberLength"] = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasure.LaunchFiberLength, true);
            newRow["ReceiveFiberLength"] = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasure.ReceiveFiberLength, true);
            FillFiberCoreSize(olmMeasure, newRow);

            OtdrParameters otdrParameters;
            if (OlmConversions.IsMultiModeMeasurement(olmMeasure))
            {
                otdrParameters = olmMeasure.OtdrParameters[0];
            }
            else
            {
                otdrParameters = olmMeasure.OtdrParameters.FindByWavelength(1550d * Math.Pow(10d, -9d));
            }

            if (otdrParameters != null)
            {
                newRow["Ior1550"] = OtdrFormatter.CurrentFormatter.FormatIor(otdrParameters.PhysicalFiberCharacteristics[0].Ior);
                newRow["Backscatter1550"] = OtdrFormatter.CurrentFormatter.FormatRbs(otdrParameters.PhysicalFiberCharacteristics[0].Rbs, true);
            }
        }

        /// <summary>
        /// Writes FiberCoreSize for each parameter set whose first fiber characteristic is
        /// mono-mode or multimode, so with several sets the last qualifying one wins.
        /// </summary>
        public static void FillFiberCoreSize(OlmMeasurement olmMeasure, DataRow newRow)
        {
            string fiberSize;
            foreach (OtdrParameters otdrParameters in olmMeasure.OtdrParameters)
            {
                fiberSize = OlmFileProcessing.StrFiberSizeValue(otdrParameters);
                if (otdrParameters.PhysicalFiberCharacteristics[0].IsMonoMode)
                {
                    newRow["FiberCoreSize"] = fiberSize;
                }
                else if (otdrParameters.PhysicalFiberCharacteristics[0].IsMultiMode && otdrParameters.PhysicalFiberCharacteristics.Count > 0)
                {
                    newRow["FiberCoreSize"] = fiberSize;
                }
            }
        }

        /// <summary>
        /// Builds the text for the Wavelengths column. For multimode measurements every link result
        /// is listed once per OTDR parameter set, with that set's fiber size in parentheses.
        /// Otherwise each result is listed once, separated by "; ", and a single trailing space is
        /// kept: DWDM results at 1.5501e-6 and 1.5509e-6 give "1550.100 nm; 1550.900 nm ". A
        /// measurement without link results gives an empty string.
        /// </summary>
        internal string GetWavelengthString(OlmMeasurement olmMeasure)
        {
            string wavelengths = string.Empty;
            string fiberSize = string.Empty;

            if (OlmConversions.IsMultiModeMeasurement(olmMeasure))
            {
                foreach (OtdrParameters otdrParameters in olmMeasure.OtdrParameters)
                {
                    if (olmMeasure.LinkResults == null)
                    {
                        continue;
                    }

                    foreach (LinkResult linkResult in olmMeasure.LinkResults)
                    {
                        fiberSize = OlmFileProcessing.StrFiberSizeValue(otdrParameters);
                        string wavelength = string.Empty;
                        if (olmMeasure.OtdrTraceType == OtdrTraceType.Dwdm)
                        {
                            wavelength = (linkResult.Wavelength * Math.Pow(10d, 9d)).ToString("F3") + " nm (" + fiberSize + ");";
                        }
                        else
                        {
                            wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength) + " nm (" + fiberSize + ");";
                        }
                        wavelengths += wavelength;
                    }
                }
                // Trailing separators are trimmed once after all parameter sets. Results repeat per
                // set, so two sets with two results list four entries.
                wavelengths = wavelengths.TrimEnd(new char[] { ' ', ';' });
            }
            else
            {
                if (olmMeasure.LinkResults != null)
                {
                    foreach (LinkResult linkResult in olmMeasure.LinkResults)
                    {
                        string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength) + " nm; ";
                        if (olmMeasure.OtdrTraceType == OtdrTraceType.Dwdm)
                        {
                            wavelength = (linkResult.Wavelength * Math.Pow(10d, 9d)).ToString("F3") + " nm; ";
                        }
                        wavelengths += wavelength;
                    }
                }
                if (wavelengths != string.Empty)
                {
                    wavelengths = wavelengths.TrimEnd(new char[] { ' ', ';' }) + " ";
                }
            }
            return wavelengths;
        }

        /// <summary>
        /// Keeps one CustomIdentification row per measurement ID. The first measurement of an ID
        /// creates the row, and later ones with the same ID overwrite its columns, so the last one
        /// wins. In CustomIdentifiersConfiguration, by contrast, the first one is kept.
        /// </summary>
        internal void FillCustomIdentification(DataSet dataSet, IMeasurement selectedMeasurement, int measurementId)
        {
            DataRow row = null;
            bool found = false;
            if (!dataSet.Tables.Contains("CustomIdentification"))
            {
                return;
            }

            DataTable identificationTable = dataSet.Tables["CustomIdentification"];
            if (identificationTable.Rows.Count == 0)
            {
                row = identificationTable.NewRow();
                BuildCustomIdentification(selectedMeasurement, row, measurementId);
                identificationTable.Rows.Add(row);
                return;
            }

            foreach (DataRow existingRow in identificationTable.Rows)
            {
                if (measurementId == Convert.ToInt32(existingRow["MeasurementID"].ToString()))
                {
                    BuildCustomIdentification(selectedMeasurement, existingRow, measurementId);
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                row = identificationTable.NewRow();
                BuildCustomIdentification(selectedMeasurement, row, measurementId);
                identificationTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Copies at most five identifier captions and values into the Identifier1 to Identifier5
        /// columns. Null fields are skipped without using a slot, and a sixth or later field is
        /// dropped. Overwriting an existing row replaces these columns but leaves slots beyond the
        /// new field count untouched.
        /// </summary>
        private void BuildCustomIdentification(IMeasurement selectedMeasurement, DataRow newRow, int measurementId)
        {
            newRow["MeasurementID"] = measurementId;
            int identifierIndex = 1;
            foreach (Field field in selectedMeasurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
            {
                if (field == null)
                {
                    continue;
                }

                if (identifierIndex <= 5)
                {
                    newRow["Identifier" + identifierIndex.ToString() + "Name"] = field.Caption;
                    newRow["Identifier" + identifierIndex.ToString() + "Value"] = field.Value;
                }
                identifierIndex++;
            }
        }

        /// <summary>
        /// Creates or merges the OLMGeneralInformation row for this ID, then records the
        /// measurement in "OLM+PPM Report". A new ID gets a full row from BuildGeneralInformation
        /// with its own verdict and match group. For an ID already present, link length, link view
        /// and acquisition status are replaced, the global verdict is combined, and dates, times,
        /// comments, unit models and serial numbers are appended.
        /// </summary>
        internal void FillOlmGeneralinformation(DataSet dataSet, IMeasurement selectedMeasurement, int measurementId, OlmMeasurement olmMeasure, List<string> tableList)
        {
            DataRow row = null;
            if (dataSet.Tables.Contains("OLMGeneralInformation") && tableList.Contains("OLMGeneralInformation"))
            {
                DataTable generalTable = dataSet.Tables["OLMGeneralInformation"];
                if (generalTable.Rows.Count == 0)
                {
                    row = generalTable.NewRow();
                    BuildGeneralInformation(selectedMeasurement, row, measurementId, olmMeasure);
                    row["MeasurementMatchedId"] = selectedMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue;
                    row["GlobalPassFailStatus"] = selectedMeasurement.Status.ToString();
                    row["GlobalPassFailStatusIcon"] = PassFailImages.GetPassFailImage(selectedMeasurement.Status);
                    row["MatchID"] = BuildMatchId(selectedMeasurement, dataSet);
                    generalTable.Rows.Add(row);
                }
                else
                {
                    // The ID is numeric, so it goes into the Select expression without quoting.
                    DataRow[] existingRows = generalTable.Select("MeasurementID=" + measurementId.ToString());
                    if (existingRows.Length != 0)
                    {
                        DataRow existingRow = existingRows[0];
                        if (!double.IsNaN(olmMeasure.LinkLength))
                        {
                            existingRow["LinkLength"] = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasure.LinkLength, true);
                            existingRow["LinkLengthStatus"] = GetLinkLengthStatus(selectedMeasurement, olmMeasure);
                        }
                        else
                        {
                            existingRow["LinkLength"] = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasure.LinkLength, false);
                            existingRow["LinkLengthStatus"] = Verdict.Unknown;
                        }
                        existingRow["LinkView"] = GetOlmLinkView(selectedMeasurement);
                        existingRow["AcquisitionStatus"] = GetAquisitionStatus(olmMeasure.CompletionStatus);
                        // The stored verdict text is combined with this measurement's verdict by
                        // GetOlmPlusPpmStatus, so a stored "Pass" and a Fail measurement give
                        // Fail.
                        Verdict globalStatus = GetOlmPlusPpmStatus(existingRow["GlobalPassFailStatus"].ToString(), selectedMeasurement.Status);
                        existingRow["GlobalPassFailStatus"] = globalStatus.ToString();
                        existingRow["GlobalPassFailStatusIcon"] = PassFailImages.GetPassFailImage(globalStatus);
                        BuildTestSettingsTestParameters(olmMeasure, existingRow);
                        AddGeneralInformationSemicolon(selectedMeasurement, existingRow);
                    }
                    else
                    {
                        row = generalTable.NewRow();
                        BuildGeneralInformation(selectedMeasurement, row, measurementId, olmMeasure);
                        row["GlobalPassFailStatus"] = selectedMeasurement.Status.ToString();
                        row["GlobalPassFailStatusIcon"] = PassFailImages.GetPassFailImage(selectedMeasurement.Status);
                        row["MeasurementMatchedId"] = selectedMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue;
                        row["MatchID"] = BuildMatchId(selectedMeasurement, dataSet);
                        generalTable.Rows.Add(row);
                    }
                }
            }

            // Written whenever the table exists, whatever tableList holds.
            // CheckIfMatchedMeasurements tells these iOLM rows apart from PPM rows by
            // MeasurementType and OLMID.
            if (dataSet.Tables.Contains("OLM+PPM Report"))
            {
                DataRow reportRow = dataSet.Tables["OLM+PPM Report"].NewRow();
                reportRow["OLMID"] = measurementId;
                reportRow["FileName"] = ((DockWindowInfo)selectedMeasurement.MeasurementWindowInfo).FullFileName.DisplayValue;
                reportRow["MeasurementID"] = selectedMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue;
                reportRow["MeasurementType"] = "iOLM";
                dataSet.Tables["OLM+PPM Report"].Rows.Add(reportRow);
            }
        }

        /// <summary>
        /// Maps the completion status to report text; any value not listed gives an empty string.
        /// </summary>
        public static string GetAquisitionStatus(CompletionStatus completionStatus)
        {
            string status = string.Empty;
            switch (completionStatus)
            {
                case CompletionStatus.Aborted:
                    status = "Stopped by user";
                    break;
                case CompletionStatus.Completed:
                    status = "Completed";
                    break;
                case CompletionStatus.HardwareError:
                    status = "Hardware error";
                    break;
                case CompletionStatus.LiveFiber:
                    status = "Live fiber detected";
                    break;
                case CompletionStatus.NotDone:
                    status = "Not Completed";
                    break;
            }
            return status;
        }

        /// <summary>
        /// Combines a verdict stored as text with a new one. Empty text or "Unknown" takes the new
        /// verdict. "Pass" stays Pass unless the new verdict is Fail. "Fail" stays Fail. Any other
        /// stored text gives Unknown. For example, stored "Unknown" with a new Pass gives Pass, and
        /// stored "Pass" with a new Unknown also gives Pass.
        /// </summary>
        private Verdict GetOlmPlusPpmStatus(string rowStatus, Verdict measurementStatus)
        {
            Verdict status = Verdict.Unknown;
            if (string.IsNullOrEmpty(rowStatus))
            {
                status = measurementStatus;
            }
            else if (rowStatus == "Unknown")
            {
                status = measurementStatus == Verdict.Unknown ? Verdict.Unknown : measurementStatus;
            }
            else if (rowStatus == "Pass")
            {
                if (measurementStatus == Verdict.Unknown)
                {
                    status = Verdict.Pass;
                }
                else if (measurementStatus == Verdict.Fail)
                {
                    status = Verdict.Fail;
                }
                else
                {
                    status = Verdict.Pass;
                }
            }
            else if (rowStatus == "Fail")
            {
                status = Verdict.Fail;
            }
            return status;
        }

        internal Verdict GetLinkLengthStatus(IMeasurement selectedMeasurement, OlmMeasurement olmMeasure)
        {
            // Link length is validated with NaN passed as the wavelength.
            ThresholdsValidator validator = new ThresholdsValidator(olmMeasure.Thresholds, double.NaN, olmMeasure);
            return OlmFileProcessing.GetVerdictFromMeasureState(validator.ValidateLinkLength(olmMeasure.LinkLength));
        }

        /// <summary>
        /// Merge step for an existing row: each column keeps its text and gains this measurement's
        /// value after "; ", unless that value already occurs in it.
        /// </summary>
        private void AddGeneralInformationSemicolon(IMeasurement selectedMeasurement, DataRow dataRow)
        {
            dataRow["TestDate"] = TestDateSemicolon(selectedMeasurement, dataRow);
            dataRow["Comments"] = AddCommentsSemicolon(selectedMeasurement, dataRow);
            dataRow["TestTime"] = AddTestTimeSemicolon(selectedMeasurement, dataRow);
            dataRow["UnitModel"] = AddUnitModelSemicolonSeparated(selectedMeasurement, dataRow);
            dataRow["UnitSerialNo"] = AddUnitSerialNumberSemicolon(selectedMeasurement, dataRow);
        }

        /// <summary>
        /// Appends the serial number unless it already occurs in the text. The check is a substring
        /// test, so "SN12" in the text keeps "SN1" from being added, and an empty new value is
        /// never appended.
        /// </summary>
        private string AddUnitSerialNumberSemicolon(IMeasurement selectedMeasurement, DataRow dataRow)
        {
            string serialNumbers = dataRow["UnitSerialNo"].ToString();
            string serialNumber = selectedMeasurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].DisplayValue;
            if (string.IsNullOrEmpty(serialNumbers))
            {
                serialNumbers = serialNumber;
            }
            else if (!serialNumbers.Contains(serialNumber))
            {
                serialNumbers = serialNumbers + "; " + serialNumber;
            }
            return serialNumbers;
        }

        /// <summary>
        /// Same rule for the unit model, always taken from the location A fields whatever the
        /// measurement direction.
        /// </summary>
        private string AddUnitModelSemicolonSeparated(IMeasurement selectedMeasurement, DataRow dataRow)
        {
            string unitModels = dataRow["UnitModel"].ToString();
            string unitModel = selectedMeasurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields["Unit model"].DisplayValue;
            if (string.IsNullOrEmpty(unitModels))
            {
                unitModels = unitModel;
            }
            else if (!unitModels.Contains(unitModel))
            {
                unitModels = unitModels + "; " + unitModel;
            }
            return unitModels;
        }

        /// <summary>
        /// Same rule for the test time, read from the general identification group.
        /// </summary>
        private string AddTestTimeSemicolon(IMeasurement selectedMeasurement, DataRow dataRow)
        {
            string testTimes = dataRow["TestTime"].ToString();
            string testTime = selectedMeasurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["Test time"].DisplayValue;
            if (string.IsNullOrEmpty(testTimes))
            {
                testTimes = testTime;
            }
            else if (!testTimes.Contains(testTime))
            {
                testTimes = testTimes + "; " + testTime;
            }
            return testTimes;
        }

        /// <summary>
        /// Same rule for comments: an empty comment is never appended, and neither is one whose
        /// text already occurs within earlier comments.
        /// </summary>
        private string AddCommentsSemicolon(IMeasurement selectedMeasurement, DataRow dataRow)
        {
            string allComments = dataRow["Comments"].ToString();
            string comments = selectedMeasurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue;
            if (string.IsNullOrEmpty(allComments))
            {
                allComments = comments;
            }
            else if (!allComments.Contains(comments))
            {
                allComments = allComments + "; " + comments;
            }
            return allComments;
        }

        /// <summary>
        /// Same rule for the test date, so several measurements from one day add that date only
        /// once.
        /// </summary>
        private string TestDateSemicolon(IMeasurement selectedMeasurement, DataRow dataRow)
        {
            FieldCollection generalFields = selectedMeasurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields;
            string testDates = dataRow["TestDate"].ToString();
            if (string.IsNullOrEmpty(testDates))
            {
                testDates = generalFields["Test date"].DisplayValue;
            }
            else if (!testDates.Contains(generalFields["Test date"].DisplayValue))
            {
                testDates = testDates + "; " + generalFields["Test date"].DisplayValue;
            }
            return testDates;
        }

        /// <summary>
        /// Fills a new general-information row. Unit model, serial number and calibration date come
        /// from location A for AB measurements and from location B for BA measurements; any other
        /// direction leaves them unset. A NaN link length is still formatted but gets an Unknown
        /// verdict.
        /// </summary>
        private void BuildGeneralInformation(IMeasurement selectedMeasurement, DataRow newRow, int measurementId, OlmMeasurement olmMeasure)
        {
            newRow["MeasurementID"] = measurementId;
            string identification = ServiceRepository.CommonResourceManager.GetString("Identification");
            FieldCollection generalFields = selectedMeasurement.MeasurementData[identification].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields;
            FieldCollection locationAFields = selectedMeasurement.MeasurementData[identification].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields;
            FieldCollection locationBFields = selectedMeasurement.MeasurementData[identification].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationB")].Fields;

            newRow["FullFileName"] = ((DockWindowInfo)selectedMeasurement.TestFile.FileWindowInfo).FullFileName.DisplayValue;
            newRow["FileName"] = generalFields["FileName"].DisplayValue;
            newRow["TestDate"] = generalFields["Test date"].DisplayValue;
            newRow["TestTime"] = generalFields["Test time"].DisplayValue;
            newRow["JobID"] = generalFields["Job ID"].DisplayValue;
            newRow["Company"] = generalFields["Company"].DisplayValue;
            newRow["Customer"] = generalFields["Customer"].DisplayValue;
            newRow["Operator"] = generalFields["Operator A"].DisplayValue;

            switch (selectedMeasurement.Direction)
            {
                case MeasurementDirection.AB:
                    newRow["UnitModel"] = locationAFields["Unit model"].DisplayValue;
                    newRow["UnitSerialNo"] = locationAFields["Unit Serial Number"].DisplayValue;
                    newRow["CalibrationDate"] = locationAFields["Calibration date A"].DisplayValue;
                    break;
                case MeasurementDirection.BA:
                    newRow["UnitModel"] = locationBFields["Unit model"].DisplayValue;
                    newRow["UnitSerialNo"] = locationBFields["Unit Serial Number"].DisplayValue;
                    newRow["CalibrationDate"] = locationBFields["Calibration date B"].DisplayValue;
                    break;
            }

            newRow["Comments"] = selectedMeasurement.MeasurementData[identification].GroupsList[ServiceRepository.CommonResourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue;

            if (!double.IsNaN(olmMeasure.LinkLength))
            {
                newRow["LinkLength"] = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasure.LinkLength, true);
                newRow["LinkLengthStatus"] = GetLinkLengthStatus(selectedMeasurement, olmMeasure);
            }
            else
            {
                newRow["LinkLength"] = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasure.LinkLength, false);
                newRow["LinkLengthStatus"] = Verdict.Unknown;
            }

            newRow["LinkView"] = GetOlmLinkView(selectedMeasurement);
            newRow["AcquisitionStatus"] = GetAquisitionStatus(olmMeasure.CompletionStatus);
            // The analysis version comes from the Summary data's "Results" group.
            newRow["AnalysisVersion"] = selectedMeasurement.MeasurementData[Resources.Summary].GroupsList["Results"].Fields["AnalysisVersion"].DisplayValue;
            FillCertificationConfigName(newRow, olmMeasure);
            newRow["Direction"] = OlmFileProcessing.GetDirectionString(Ralsanex.FastReporter.Common.Utilities.GetDirectionString(selectedMeasurement.Direction));
            BuildTestSettingsTestParameters(olmMeasure, newRow);
            BuildTestSettingsTestParameters(olmMeasure, newRow);
        }

        /// <summary>
        /// Sets the certification configuration name only when thresholds are found; otherwise the
        /// column keeps its value.
        /// </summary>
        public static void FillCertificationConfigName(DataRow newRow, OlmMeasurement olmMeasure)
        {
            Thresholds thresholds = GetCertificationConfigurationName(olmMeasure);
            if (thresholds != null)
            {
                newRow["CertificationConfigurationName"] = thresholds.Name;
            }
        }

        /// <summary>
        /// Returns the thresholds used for certification. When the measurement's own thresholds
        /// have no name, they are returned as they are. Otherwise the configuration is looked up by
        /// that name, with a flag from AreWavelengthsZeroPresent. Callers treat null as having no
        /// thresholds.
        /// </summary>
        public static Thresholds GetCertificationConfigurationName(OlmMeasurement olmMeasure)
        {
            Thresholds thresholds = null;
            if (string.IsNullOrEmpty(olmMeasure.Thresholds.Name))
            {
                thresholds = olmMeasure.Thresholds;
            }
            else
            {
                thresholds = ThresholdsConfigHelper.GetCertifiedThresholdsFromName(olmMeasure.Thresholds.Name, TestConfigurationConverter.AreWavelengthsZeroPresent(olmMeasure));
            }
            return thresholds;
        }

        /// <summary>
        /// Renders the link view, passing 800 to GetReportImage, and returns PNG bytes for the
        /// LinkView column. The image is resized to 670 pixels wide with its height scaled in
        /// proportion, then multiplied by 4. An 800 by 300 render gives scale 1.194 and height
        /// 251.25, rounded to 251, times 4 is 1004, so the output is 670 by 1004 and stretched
        /// vertically.
        /// </summary>
        internal object GetOlmLinkView(IMeasurement selectedMeasurement)
        {
            byte[] imageBytes = null;
            ITargtetMultiMeasurement targetMeasurement = TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(new List<IMeasurement> { selectedMeasurement }, OlmProperties.CreateInstance());
            // The distance unit is set from the report settings again before rendering, so the
            // image uses the report's unit even when this method is called outside BuidDb.
            OtdrFormatter.CurrentFormatter.DistanceUnit = ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit;
            Image reportImage = Ralsanex.Olm.UI.LinkView.LinkView.GetReportImage(targetMeasurement, 800, OtdrFormatter.CurrentFormatter.DistanceUnit);

            double scale = reportImage.Width / 670d;
            int height = (int)Math.Round(reportImage.Height / scale, 0, MidpointRounding.AwayFromZero);
            height *= 4;

            using (MemoryStream stream = new MemoryStream())
            {
                using (Image zoomedImage = ZoomImage(reportImage, new Rectangle(0, 0, reportImage.Width, reportImage.Height), new Rectangle(0, 0, 670, height)))
                {
                    zoomedImage.Save(stream, ImageFormat.Png);
                }
                imageBytes = stream.ToArray();
            }
            // The rendered image is disposed only after the resized copy has been saved to the
            // stream.
            reportImage.Dispose();
            return imageBytes;
        }

        /// <summary>
        /// Draws zoomArea of input into a new bitmap the size of sourceArea, using high-quality
        /// bicubic interpolation. Going by the DrawImage arguments, zoomArea is the source
        /// rectangle and sourceArea the destination. The caller owns and disposes the returned
        /// image.
        /// </summary>
        private Image ZoomImage(Image input, Rectangle zoomArea, Rectangle sourceArea)
        {
            Bitmap zoomedImage = new Bitmap(sourceArea.Width, sourceArea.Height);
            using (Graphics graphics = Graphics.FromImage(zoomedImage))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(input, sourceArea, zoomArea, GraphicsUnit.Pixel);
            }
            return zoomedImage;
        }

        /// <summary>
        /// Returns the MatchID of the first MatchedMeasurements row whose FullFileName equals the
        /// test file name, or an empty string when the table or such a row is missing. The name
        /// goes through ReplaceEscapeChars before being placed in the quoted filter.
        /// </summary>
        private string BuildMatchId(IMeasurement measurement, DataSet dataSet)
        {
            string matchId = string.Empty;
            DataTable matchedTable = dataSet.Tables["MatchedMeasurements"];
            if (matchedTable != null)
            {
                DataRow[] rows = matchedTable.Select("FullFileName='" + Ralsanex.FastReporter.Common.Utilities.ReplaceEscapeChars(measurement.TestFile.FileName) + "'");
                if (rows.Length != 0)
                {
                    matchId = rows[0]["MatchID"].ToString();
                }
            }
            return matchId;
        }

        /// <summary>
        /// Adds one OTDRIOLMMatchWavelength row per field of the second Summary group (index 1).
        /// Every row is tagged with the MatchID of the first MatchedMeasurements row for this file.
        /// Nothing is written when the file has no matched row or that group is null.
        /// </summary>
        private void FillOtdriomMatchWavelength(DataSet dataSet, IMeasurement selectedMeasurement)
        {
            if (!dataSet.Tables.Contains("OTDRIOLMMatchWavelength"))
            {
                return;
            }

            DataRow[] matchedRows = dataSet.Tables["MatchedMeasurements"].Select("FullFileName='" + Ralsanex.FastReporter.Common.Utilities.ReplaceEscapeChars(selectedMeasurement.TestFile.FileName) + "'");
            if (matchedRows.Length == 0 || selectedMeasurement.MeasurementData[Resources.Summary] == null || selectedMeasurement.MeasurementData[Resources.Summary].GroupsList[1] == null)
            {
                return;
            }

            var wavelengthFields = selectedMeasurement.MeasurementData[Resources.Summary].GroupsList[1].Fields;
            int fieldCount = wavelengthFields.Count;
            for (int index = 0; index < fieldCount; index++)
            {
                DataRow row = dataSet.Tables["OTDRIOLMMatchWavelength"].NewRow();
                row["MatchID"] = matchedRows[0]["MatchID"].ToString();
                row["FileName"] = selectedMeasurement.TestFile.FileName;
                row["MeasurementID"] = selectedMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue;
                row["Wavelength"] = wavelengthFields[index].Value;
                dataSet.Tables["OTDRIOLMMatchWavelength"].Rows.Add(row);
            }
        }
    }
}
