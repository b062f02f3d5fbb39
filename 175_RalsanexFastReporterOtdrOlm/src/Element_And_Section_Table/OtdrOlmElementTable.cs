/*
 * Builds the DataTable behind the element-and-section grid and report, with one row per OTDR/OLM
 * measurement, one column per element or section slot along the link, and appended statistics rows
 * and columns. A build first fills the element tables (OtdrOlmElementsInformation), then creates
 * the fixed columns and the slot columns, then fills each measurement row with detail objects. It
 * then records how many rows are measurement rows, appends the statistics rows and columns, and
 * fills the statistics. The whole table is cached in one shared instance and rebuilt only when the
 * measurement list changes by reference or a fresh table is requested.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Properties;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Umm;
using OlmPhysicalEvent = Ralsanex.Olm.OlmPhysicalEvent;
using BaseLinkElement = Ralsanex.Olm.BaseLinkElement;
using Resources = Ralsanex.FastReporter.OtdrOlm.Properties.Resources;
using OlmBdrLinkElement = Ralsanex.Olm.UI.LinkView.LinkViewData.OlmBdrLinkElement;
using MeasureDirection = Ralsanex.FastReporter.LinkViewData.LinkViewData.MeasureDirection;



namespace Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table
{
    /// <summary>
    /// There is one shared instance. Its fields keep the last built table, the measurement
    /// snapshot, the wavelength set and the statistics index maps between calls, so every caller
    /// sees the result of the most recent build.
    /// </summary>
    public sealed class OtdrOlmElementTable
    {
        /// <summary>
        /// Created once when the type is first used and handed out by GetInstance.
        /// </summary>
        private static readonly OtdrOlmElementTable Instance = new OtdrOlmElementTable();
        /// <summary>
        /// Snapshot of the measurement list the current table was built from. IsMeasuresAreSame
        /// compares it item by item, by reference, to decide whether a rebuild is needed.
        /// </summary>
        private List<IMeasurement> measurementsUsedForGeneratingDataTable = new List<IMeasurement>();
        /// <summary>
        /// Source tables for the build. GetMergeTable uses the shared OtdrOlmElementsInformation
        /// instance, and GetMergeTableWithoutLoadingFileInApplication uses a private new one.
        /// </summary>
        private OtdrOlmElementsInformation olmTables;
        /// <summary>
        /// The table handed to callers. Each build replaces it with a new DataTable, so a reference
        /// a caller already holds keeps the old table.
        /// </summary>
        private DataTable dtForGrid;
        /// <summary>
        /// Distinct wavelength strings collected from every measurement row while the grid is
        /// filled, formatted with three decimals for DWDM measurements. Each entry later gets six
        /// statistics rows and one accumulator per element or section column. Being a set, a
        /// wavelength shared by several measurements yields only one set of rows.
        /// </summary>
        private HashSet<string> WavelengthList { get; } = new HashSet<string>();
        /// <summary>
        /// Number of measurement rows in dtForGrid. Rows from this index on are statistics rows,
        /// and every statistics loop stops at this bound.
        /// </summary>
        private int elementAndSectionDetailsRowCount;
        /// <summary>
        /// Maps a statistics key to its row index in dtForGrid, for example "Position_Avg" or
        /// "1550_Loss_Max". Callers read it after a build to find the statistics rows.
        /// </summary>
        public readonly Dictionary<string, int> StatisticsRows = new Dictionary<string, int>();
        /// <summary>
        /// Maps each of the nine statistics column names to its column index in dtForGrid. These
        /// columns always come after the fixed and slot columns.
        /// </summary>
        public readonly Dictionary<string, int> StatisticsColumns = new Dictionary<string, int>();

        public static OtdrOlmElementTable GetInstance() => Instance;

        /// <summary>
        /// Rebuilds the table only when the OLM selection differs from the snapshot, when
        /// alwaysGetNew is set, or when no table exists yet. Only selectedOlmMeasurements takes
        /// part in the comparison, while selectedMeasurements is just passed on to the fill step.
        /// </summary>
        private void FillDataTableIfRequired(bool alwaysGetNew, bool isForReport,
            List<IMeasurement> selectedMeasurements, List<IMeasurement> selectedOlmMeasurements,
            ISettings settings, IMeasurementSelectionService measurementSelectionService, IOtdrOlmProperties properties, ITestFile referenceFile, IReportSettings reportSettings)
        {
            // Updating the switching between measure selections. 
            // Checking whether the same measurement selections are active
            // If the measurements are changed, update the required data tables
            if(IsMeasuresAreSame(selectedOlmMeasurements) && !alwaysGetNew && dtForGrid != null)
            {
                // Changed settings or report settings alone do not get past this check. When only
                // those change, the caller must pass alwaysGetNew to see them.
                return;
            }

            // The old snapshot is emptied and then replaced. The copy made below is a separate
            // list, so later edits to the caller's list do not change the snapshot.
            measurementsUsedForGeneratingDataTable.Clear();

            IMeasurement[] measurements = new IMeasurement[selectedOlmMeasurements.Count];
            selectedOlmMeasurements.CopyTo(measurements);
            measurementsUsedForGeneratingDataTable = measurements.ToList<IMeasurement>();

            // The shared element information has to be filled before BuildAndFillData reads its
            // tables. olmTables then points at that same shared object.
            OtdrOlmElementsInformation.GetInstance().FillTables(isForReport, selectedMeasurements, selectedOlmMeasurements, settings, measurementSelectionService, properties, referenceFile);
            olmTables = OtdrOlmElementsInformation.GetInstance();
            BuildAndFillData(reportSettings, settings);
        }

        /// <summary>
        /// Returns true only when both lists have the same length and hold the very same objects in
        /// the same order. Reordering the same measurements therefore counts as a change, and two
        /// empty lists count as the same.
        /// </summary>
        private bool IsMeasuresAreSame(List<IMeasurement> selectedOlmMeasurements)
        {
            bool isSameMeasurementInCollection = true;
            if (measurementsUsedForGeneratingDataTable.Count != selectedOlmMeasurements.Count)
            {
                isSameMeasurementInCollection = false;
            }
            else
            {
                for (int i = 0; i < selectedOlmMeasurements.Count; i++)
                {
                    if (!ReferenceEquals(measurementsUsedForGeneratingDataTable[i], selectedOlmMeasurements[i]))
                    {
                        isSameMeasurementInCollection = false;
                        break;
                    }
                }
            }

            return isSameMeasurementInCollection;
        }

        /// <summary>
        /// Convenience overload for callers that have only the OLM selection; it passes that list
        /// as both the measurement and the OLM list.
        /// </summary>
        public DataTable GetMergeTable(bool alwaysGetNew, bool isForReport,
            List<IMeasurement> selectedOlmMeasurements,
            ISettings settings, IMeasurementSelectionService measurementSelectionService, IOtdrOlmProperties properties, ITestFile referenceFile, IReportSettings reportSettings)
        {
            return GetMergeTable(alwaysGetNew, isForReport, selectedOlmMeasurements, selectedOlmMeasurements, settings,
                measurementSelectionService, properties, referenceFile, reportSettings);
        }

        /// <summary>
        /// Returns the cached or newly built table. Clear() empties the rows of that same object,
        /// so a table returned earlier can lose its rows afterwards.
        /// </summary>
        public DataTable GetMergeTable(bool alwaysGetNew, bool isForReport,
            List<IMeasurement> selectedMeasurements, List<IMeasurement> selectedOlmMeasurements,
            ISettings settings, IMeasurementSelectionService measurementSelectionService, IOtdrOlmProperties properties, ITestFile referenceFile, IReportSettings reportSettings)
        {
            FillDataTableIfRequired(alwaysGetNew, isForReport, selectedMeasurements, selectedOlmMeasurements, settings,
                measurementSelectionService, properties, referenceFile, reportSettings);

            return dtForGrid;
        }
        /// <summary>
        /// Always rebuilds, with no cache check, from a separate OtdrOlmElementsInformation so the
        /// shared instance is left as it is. The snapshot stores measurements rather than
        /// selectedOlmMeasurements, so a later GetMergeTable compares its selection against this
        /// list.
        /// </summary>
        public DataTable GetMergeTableWithoutLoadingFileInApplication(List<IMeasurement> measurements, List<IMeasurement> selectedOlmMeasurements, ISettings settings, IMeasurementSelectionService measurementSelectionService, IOtdrOlmProperties properties, ITestFile referenceFile, IReportSettings reportSettings)
        {
            if (measurements.Count > 0)
            {
                measurementsUsedForGeneratingDataTable.Clear();

                IMeasurement[] measurementsEnumerable = new IMeasurement[measurements.Count];
                measurements.CopyTo(measurementsEnumerable);
                measurementsUsedForGeneratingDataTable = measurementsEnumerable.ToList<IMeasurement>();

                // A new information object is filled directly from the given measurements, so none
                // of the shared state is touched.
                olmTables = new OtdrOlmElementsInformation();
                olmTables.FillTablesWithoutLoadingFileInApplication(measurements, selectedOlmMeasurements, settings,
                    measurementSelectionService, properties, referenceFile);
                BuildAndFillData(reportSettings, settings);
            }
            else
            {
                // An empty selection yields a table with no columns and no rows. StatisticsRows,
                // StatisticsColumns and WavelengthList keep the contents of the previous build.
                dtForGrid = new DataTable();
            }

            return dtForGrid;
        }

        /// <summary>
        /// The order of steps matters here. Columns must exist before rows are filled.
        /// FillGridTable fills WavelengthList, which AddStatisticsRowsAndColumns needs. The
        /// measurement row count must be captured before statistics rows are appended.
        /// </summary>
        private void BuildAndFillData(IReportSettings reportSettings, ISettings settings)
        {
            dtForGrid = new DataTable();
            // WavelengthList is emptied here so that wavelengths from an earlier selection do not
            // produce statistics rows in this build.
            WavelengthList.Clear();
            BuildGridTableStructure(reportSettings, settings);
            FillGridTable(reportSettings);
            // Taken before any statistics row exists, so this count covers exactly the measurement
            // rows.
            elementAndSectionDetailsRowCount = dtForGrid.Rows.Count;
            AddStatisticsRowsAndColumns();
            FillStatisticsData(reportSettings);
        }

        /// <summary>
        /// Copies one row per measurement from DtMeasurementDetails and fills its wavelength header
        /// and its element and section cells. A source row whose Measurement_Object is not an
        /// IMeasurement is never added, so the grid can have fewer rows than the source.
        /// </summary>
        private void FillGridTable(IReportSettings reportSettings)
        {
            foreach (DataRow dr in olmTables.DtMeasurementDetails.Rows)
            {
                var newRow = dtForGrid.NewRow();
                newRow["MeasurementDiagnostics"] = dr["MeasurementDiagnostics"];
                newRow["Measurement_Object"] = dr["Measurement_Object"];
                newRow["MeasurementID"] = dr["MeasurementID"];
                newRow["Identifiers"] = dr["Identifiers"];
                newRow["Status"] = dr["Status"];
                newRow["Direction"] = dr["Direction"];
                // Measurement rows are marked false and statistics rows true; the statistics loops
                // use this flag to tell them apart.
                newRow["IsContainsStatistics"] = false;
                var measurement = dr["Measurement_Object"] as IMeasurement;
                bool isLinkViewDataWithBdrOnlyForBdrMeasurements = false;
                if (measurement != null)
                {
                    // The DWDM flag controls how this row's wavelengths are formatted and
                    // therefore which strings go into WavelengthList.
                    bool isDwdm = OtdrOlmSummaryInformation.IsDwdmMeasure(measurement.MeasurementReaderObject as IMeasure);
                    FillWavelengths((int)dr["MeasurementID"], newRow, isDwdm, reportSettings);
                    // The measurement's custom property decides whether element cells for this row
                    // are built as bidirectional details with separate AB and BA data.
                    measurement.CustomProperties.TryGet("IsBdrMeasurement", out isLinkViewDataWithBdrOnlyForBdrMeasurements);
                    FillEventDetails((int)dr["MeasurementID"], newRow, isLinkViewDataWithBdrOnlyForBdrMeasurements);
                    dtForGrid.Rows.Add(newRow);
                }
            }

        }

        /// <summary>
        /// Builds two header strings for one measurement from its distinct wavelengths, joined by
        /// "@", and adds each wavelength to WavelengthList. For example, non-DWDM wavelengths 1310
        /// and 1550 give "1310@1550". The title then repeats the loss/reflectance label pair once
        /// per wavelength, also joined by "@". A DWDM value 1550.12 is written as "1550.120".
        /// </summary>
        private void FillWavelengths(int measurementId, DataRow newRow, bool isDwdm, IReportSettings reportSettings)
        {
            // Distinct keeps the order in which each wavelength first appears for this
            // measurement, so the header follows the order of rows in
            // DtElementDetailsByWavelengths.
            var wavelengths = olmTables.DtElementDetailsByWavelengths.AsEnumerable()
                        .Where(row => Convert.ToInt32(row["MeasurementID"]) == measurementId)
                        .Select(row => row["Wavelength"])
                        .Distinct();

            string wavelengthString = string.Empty;
            string wavelengthTitle = string.Empty;
            // The loss label and the reflectance-or-attenuation label are joined by "|". One copy
            // of this pair goes into the title for each wavelength.
            string tempTitle = Resources.Loss + " (" + "dB" + "):|" + Resources.ReflectanceOrAttenuation + " (" + "dB" + "):";


            foreach (Object wavelength in wavelengths)
            {
                if (string.IsNullOrEmpty(wavelengthString))
                {
                    if (isDwdm)
                        wavelengthString = Convert.ToDouble(wavelength).ToString("F3");
                    else
                        wavelengthString = Convert.ToString(wavelength);
                    wavelengthTitle = tempTitle;
                }
                else
                {
                    if (isDwdm)
                        wavelengthString += "@" + Convert.ToDouble(wavelength).ToString("F3");
                    else
                        wavelengthString += "@" + wavelength;
                    wavelengthTitle += "@" + tempTitle;
                }

                // The same formatted string goes into WavelengthList, which later serves as the
                // statistics key and as the prefix of the statistics row names.
                if (isDwdm)
                    WavelengthList.Add(Convert.ToDouble(wavelength).ToString("F3"));
                else
                    WavelengthList.Add(Convert.ToString(wavelength));
            }

            // The value starts with three backslashes, in line with the title below, where "\"
            // separates the header levels (type, position/length, then the per-wavelength labels),
            // "|" separates labels within a level and "@" separates wavelengths.
            newRow["Wavelength"] = "\\\\\\" + wavelengthString;
            newRow["Title"] = "\\" + Resources.Type + ":" + "\\" + Resources.PositionOrLength + " (" +
                              OtdrOlmConversionHelper.GetLinkLengthUnit(reportSettings.DistanceUnit) + "):" + "\\" + wavelengthTitle;

        }

        /// <summary>
        /// For each element or section row of one measurement, builds a SectionDetails or
        /// ElementDetails object and stores it in the slot column of the same name. The names built
        /// here, "Section_{FirstNodeNumberInGroup}_{NodeIndex}" and
        /// "Element_{FirstNodeNumberInGroup}_{suffix}", must match those BuildGridTableStructure
        /// created, or the assignment to the row fails.
        /// </summary>
        private void FillEventDetails(int measurementId, DataRow newRow, bool isBdrLinkViewData)
        {
            // DataTable.Select with a filter expression returns every element and section row of
            // this measurement.
            var filteredRows = olmTables.DtElementsAndSections.Select("MeasurementID=" + measurementId);
            foreach (DataRow dataRow in filteredRows)
            {
                int eventId = (int)dataRow["EventID"];
                bool isSection = (bool)dataRow["IsSection"];
                int nodeIndex = (int)dataRow["NodeIndex"];
                var direciton = Convert.ToString(dataRow["Direction"]);
                var position = Convert.ToString(dataRow["position"]);
                int firstElementNumberInGroup = Convert.ToInt32(dataRow["FirstNodeNumberInGroup"]);
                if (dataRow["GroupID"] != DBNull.Value)
                {
                    int elementNumberInGroup = Convert.ToInt32(dataRow["GroupID"]);
                }

                if (isSection)
                {
                    try
                    {
                        // Per-wavelength section values are matched on measurement, event and
                        // direction, so each direction of a measurement gets its own values.
                        DataRow[] drArr = olmTables.DtSectionDetailsByWavelengths.Select("MeasurementID=" + measurementId + " AND EventID=" + eventId + " AND Direction='" + direciton + "'");
                        var section = new SectionDetails();
                        section.Length = position;
                        section.Element = dataRow["IElement"] as IElement;
                        // Adds one attenuation/loss entry per wavelength, keyed by the wavelength
                        // text and carrying the verdict derived from the attenuation status.
                        foreach (DataRow dr in drArr)
                        {
                            var attLoss = new AttenuationLossDetails();
                            attLoss.Attenuation = Convert.ToString(dr["Attenuation"]);
                            attLoss.Loss = Convert.ToString(dr["Loss"]);
                            attLoss.AttenuationPassFailStatus = OtdrOlmStatusCalculation.GetVerdictFromStatus((LinkViewData.LinkViewData.Status)dr["Attenuation_Status"]);
                            section.AttenuationLoss.Add(Convert.ToString(dr["Wavelength"]), attLoss);
                        }

                        // A section is stored under the first node number of its group and its own
                        // node index, for example "Section_3_5".
                        newRow["Section_" + firstElementNumberInGroup + "_" + nodeIndex] = section;
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // An IndexGroupID of -1 marks an element outside any group; the branch below
                    // gives it column suffix 0.
                    int indexGroupId = (int)dataRow["IndexGroupID"];
                    string elementStartNo;
                    ElementDetails elementDetails = null;
                    // Bidirectional rows carry separate AB and BA loss/reflectance values per
                    // wavelength, taken from the element's two directional parts. When either part
                    // is missing, both direction maps stay empty and only the common values below
                    // are filled.
                    if (isBdrLinkViewData)
                    {
                        var bidirectionalElementDetails = new BidirectionalElementDetails
                        {
                            BidirectionalLossType = Convert.ToString(dataRow["BidirectionalLossType"]),
                            ElementAB = new ElementDetails(),
                            ElementBA = new ElementDetails()
                        };
                        var olmLinkElementWithBdrMeasure = dataRow["IElement"] as OlmBdrLinkElement;
                        if (olmLinkElementWithBdrMeasure.ElementAB != null && olmLinkElementWithBdrMeasure.ElementBA != null)
                        {
                            foreach (var wavelengthData in olmLinkElementWithBdrMeasure.ElementAB.LossReflectanceData.WavelengthLossReflectanceData)
                            {
                                LossReflectanceDetails abDetails = new LossReflectanceDetails()
                                {
                                    Loss = wavelengthData.Value.Loss,
                                    Reflectance = wavelengthData.Value.Reflectance,
                                    LossPassFailStatus = OtdrOlmStatusCalculation.GetVerdictFromStatus(wavelengthData.Value.LossStatus),
                                    ReflectancePassFailStatus = OtdrOlmStatusCalculation.GetVerdictFromStatus(wavelengthData.Value.ReflectanceStatus)
                                };

                                // The AB map is keyed by the wavelength key of the source data and
                                // holds the loss, the reflectance and both verdicts.
                                bidirectionalElementDetails.ElementAB.LossReflectance.Add(wavelengthData.Key, abDetails);
                            }

                            foreach (var wavelengthData in olmLinkElementWithBdrMeasure.ElementBA.LossReflectanceData.WavelengthLossReflectanceData)
                            {
                                LossReflectanceDetails abDetails = new LossReflectanceDetails()
                                {
                                    Loss = wavelengthData.Value.Loss,
                                    Reflectance = wavelengthData.Value.Reflectance,
                                    LossPassFailStatus = OtdrOlmStatusCalculation.GetVerdictFromStatus(wavelengthData.Value.LossStatus),
                                    ReflectancePassFailStatus = OtdrOlmStatusCalculation.GetVerdictFromStatus(wavelengthData.Value.ReflectanceStatus)
                                };

                                // The BA direction is filled the same way from the element's BA
                                // part.
                                bidirectionalElementDetails.ElementBA.LossReflectance.Add(wavelengthData.Key, abDetails);
                            }
                        }

                        // The bidirectional object is assigned to the ElementDetails variable, so
                        // the fields set below apply to both the bidirectional and the
                        // unidirectional kind.
                        elementDetails = bidirectionalElementDetails;
                    }
                    else
                    {
                        elementDetails = new UniDirectionalElementDetails();
                    }

                    elementDetails.ElementType = Convert.ToString(dataRow["Type"]);
                    elementDetails.IsLinkStartElement = (bool)dataRow["IsLinkStartElement"];
                    elementDetails.IsLinkEndElement = (bool)dataRow["IsLinkEndElement"];
                    elementDetails.IsDiagnosed = (bool)dataRow["IsDiagnosed"];
                    elementDetails.ElementStatus = Convert.ToString(dataRow["ElementStatus"]);
                    elementDetails.IsElementAdded = (bool)dataRow["ElementAdded"];
                    elementDetails.IsElementChanged = (bool)dataRow["ElementChanged"];
                    elementDetails.Diagnostics = Convert.ToString(dataRow["Diagnostics"]);
                    elementDetails.IsGroupElement = Convert.ToBoolean(dataRow["IsGroupElement"]);
                    // Both star markers start off for every element here; nothing in this class
                    // turns them on.
                    elementDetails.DisplayStarForPosition = false;
                    elementDetails.DisplayStarForType = false;
                    elementDetails.Position = position;
                    elementDetails.ElementLocation = Convert.ToString(dataRow["ElementLocation"]);
                    elementDetails.Element = dataRow["IElement"] as IElement;
                    elementDetails.ElementTypeForCableView = Convert.ToString(dataRow["ElementTypeForCableView"]);
                    // The suffix has to match the column name. An ungrouped element uses "_0",
                    // like the standalone column, and grouped elements use their index in the
                    // group, so first node 4 with index 2 gives "Element_4_2".
                    if (indexGroupId == -1)
                    {
                        elementStartNo = "Element_" + firstElementNumberInGroup + "_" + 0;
                    }
                    else if (indexGroupId <= 0)
                    {
                        elementStartNo = "Element_" + firstElementNumberInGroup + "_" + indexGroupId;
                    }
                    else
                    {
                        elementStartNo = "Element_" + firstElementNumberInGroup + "_" + indexGroupId;
                    }

                    // The per-wavelength rows for this event fill the element's own
                    // LossReflectance map with loss, reflectance and the loss, bidirectional-loss
                    // and reflectance verdicts. Bidirectional elements get this map as well as
                    // their AB and BA maps.
                    DataRow[] wavelengthRows = olmTables.DtElementDetailsByWavelengths.Select("MeasurementID=" + measurementId + " AND EventID=" + eventId + " AND Direction='" + direciton + "'");
                    foreach (DataRow wavelengthRow in wavelengthRows)
                    {
                        var lossRefDetails = new LossReflectanceDetails();
                        lossRefDetails.Loss = Convert.ToString(wavelengthRow["Loss"]);
                        lossRefDetails.Reflectance = Convert.ToString(wavelengthRow["Reflectance"]);
                        lossRefDetails.LossPassFailStatus = OtdrOlmStatusCalculation.GetVerdictFromStatus((LinkViewData.LinkViewData.Status)wavelengthRow["Loss_Status"]);
                        lossRefDetails.BidirLossPassFailStatus = OtdrOlmStatusCalculation.GetVerdictFromStatus((LinkViewData.LinkViewData.Status)wavelengthRow["Bidir_Loss_Status"]);
                        lossRefDetails.ReflectancePassFailStatus = OtdrOlmStatusCalculation.GetVerdictFromStatus((LinkViewData.LinkViewData.Status)wavelengthRow["Reflectance_Status"]);
                        elementDetails.LossReflectance.Add(Convert.ToString(wavelengthRow["Wavelength"]), lossRefDetails);

                    }

                    StringBuilder sb = new StringBuilder();
                    foreach (var iBlock in ColumnMapping.FixedColumns.ElementFixedColumns)
                    {
                        if (iBlock.Key != 0)
                            sb.Append("\\");
                        foreach (var jBlock in iBlock.Value)
                        {
                            if (jBlock.Key != 0)
                                sb.Append("|");
                            sb.Append(dataRow[jBlock.Value]);
                        }
                    }

                    // The finished object is stored in the element slot column under the name
                    // worked out above.
                    newRow[elementStartNo] = elementDetails;
                }
            }
        }

        private void FillSectionDetails(int measurementId, DataRow newRow)
        {
            DataRow[] filteredRows = olmTables.DtElementsAndSections.Select("MeasurementID=" + measurementId + " AND IsSection= true");
            int lastElementNumberInGroup = -1;
            foreach (DataRow dataRow in filteredRows)
            {
                bool isSection = (bool)dataRow["IsSection"];
                int nodeIndex = (int)dataRow["NodeIndex"];
                if (isSection)
                {
                    newRow["Section_" + nodeIndex + "_" + nodeIndex] = dataRow["position"];
                }
                else
                {
                    int indexGroupId = (int)dataRow["IndexGroupID"];
                    if (indexGroupId == -1)
                    {
                        newRow["Element_" + nodeIndex + "_" + 0] = dataRow["position"];
                    }
                    else
                    {
                        if (indexGroupId.Equals(0))
                        {
                            lastElementNumberInGroup = nodeIndex;
                        }

                        newRow["Element_" + lastElementNumberInGroup + "_" + indexGroupId] = dataRow["position"];
                    }
                }
            }

        }

        /// <summary>
        /// Adds the fixed columns, then one column per distinct (IndexGroupID, NodeIndex,
        /// IsSection) slot found across all measurements. Columns are ordered by node index, then
        /// by index in group, then by measurement ID and section flag, so they run left to right
        /// along the link. Each column caption carries an "n/count" ratio that tells in how many
        /// measurements the slot occurs.
        /// </summary>
        private void BuildGridTableStructure(IReportSettings reportSettings, ISettings settings)
        {
            AddCommonColumns(reportSettings, settings);
            // count is the number of measurement rows and serves as the denominator of every
            // "n/count" caption below.
            var count = olmTables.DtMeasurementDetails.Compute("Count(MeasurementID)", string.Empty);
            // Each group is one slot shared by all measurements. For each slot the query picks one
            // MeasurementID, the smallest one its filters select, and the join below uses that
            // measurement's row to supply position and numbering for the caption.
            var list = from p in olmTables.DtElementsAndSections.AsEnumerable()
                       group p by new
                       {
                           indexingroup = p["IndexGroupID"],
                           NodeIndex = p["NodeIndex"],
                           IsSection = p["IsSection"]
                       } into grp
                       select new
                       {
                           grp.Key.indexingroup,
                           grp.Key.NodeIndex,
                           grp.Key.IsSection,
                           MeasurementID = (grp.Key.IsSection.Equals(false) ? ((grp.Where(r => !r["GroupID"].Equals(-1)).Min(row => row["MeasurementID"]) == null ? grp.Min(row => row["MeasurementID"]) : grp.Where(r => !r["GroupID"].Equals(null)).Min(row => row["MeasurementID"]))) : (grp.Where(r => r["IsSection"].Equals(true)).Min(row => row["MeasurementID"])))
                       };

            // Joins each chosen slot back to the row of its chosen measurement. The join keys are
            // anonymous types whose properties hold the boxed cell values, so they are compared by
            // value.
            var resultTable = list.Join(
                olmTables.DtElementsAndSections.AsEnumerable(), // second collection
                groupItem => new { groupItem.MeasurementID, groupItem.indexingroup, groupItem.NodeIndex, groupItem.IsSection },
                row => new { MeasurementID = row["MeasurementID"], indexingroup = row["IndexGroupID"], NodeIndex = row["NodeIndex"], IsSection = row["IsSection"] },
                (groupItem, row) => new
                {
                    NodeIndex = (int)row["NodeIndex"],
                    MeasurementID = (int)groupItem.MeasurementID,
                    groupItem.IsSection,
                    IndexInGroup = (int)row["IndexGroupID"],
                    position = row["position"],
                    ElementNumber = row["ElementNumber"],
                    FirstElementNumberInGroup = row["ElementNumber"],
                    FirstSectionNumberInGroup = row["SectionNumber"],
                    IsGroupElement = (bool)row["IsGroupElement"],
                    IsSubElement = (bool)row["IsSubElement"],
                    FirstNodeNumberInGroup = (int)row["FirstNodeNumberInGroup"]
                }).OrderBy(resulttable => resulttable.NodeIndex)
                .ThenBy(resulttable => resulttable.IndexInGroup)
                .ThenBy(resulttable => resulttable.MeasurementID)
                .ThenBy(resulttable => resulttable.IsSection);

            foreach (var resultRow in resultTable)
            {
                if (resultRow.IsSection.Equals(true))
                {
                    // Section columns are created only when sections are to be viewed. Without
                    // them, sections have no column in the grid.
                    if (settings.IsViewSection)
                    {
                        var newColumn = BuildDataColumn("Section_" + resultRow.FirstNodeNumberInGroup + "_" + resultRow.NodeIndex, typeof(object), 0, string.Empty, null);
                        // Counts the measurements that have a section at this node. For example, a
                        // section at node 5 found in 3 of 4 measurements, with section number 2,
                        // gets the caption "Section@2@ 3/4", using the localized label. A section
                        // number of -1 leaves that part empty.
                        var noOfSections = olmTables.DtElementsAndSections.Compute("count(NodeIndex)", "IsSection= true and NodeIndex=" + resultRow.NodeIndex);
                        string caption = " " + noOfSections + "/" + count;
                        newColumn.Caption = Resources.Section + "@" + (resultRow.FirstSectionNumberInGroup.Equals(-1) ? "" : resultRow.FirstSectionNumberInGroup.ToString()) + "@" + caption;
                        dtForGrid.Columns.Add(newColumn);
                    }
                }
                else
                {
                    string elementCaption = Resources.Element + " " + (resultRow.FirstElementNumberInGroup.Equals(-1) ? "" : resultRow.FirstElementNumberInGroup.ToString());
                    string positionCaption = resultRow.position + " " + OtdrOlmConversionHelper.GetLinkLengthUnit(reportSettings.DistanceUnit);
                    string hiddenNodeIndex = resultRow.ElementNumber.ToString();
                    string captionNoOfElements = null;
                    object from = null;
                    bool isGroupElement = false;
                    bool displayAsGroupElementInCableView = false;
                    ResultDataColumn newColumn;
                    // A standalone element gets suffix 0, and its count covers every non-section
                    // row at this node.
                    if (!resultRow.IsGroupElement && !resultRow.IsSubElement)
                    {
                        newColumn = BuildDataColumn("Element_" + resultRow.FirstNodeNumberInGroup + "_" + 0, typeof(object), 0, string.Empty, null);
                        from = olmTables.DtElementsAndSections.Compute("count(NodeIndex)", "IsSection= false and NodeIndex=" + resultRow.NodeIndex);
                    }
                    else
                    {
                        // A group element counts the non-group rows at its node and is flagged for
                        // display as a group in the cable view. A sub-element counts the
                        // sub-element rows at its node. Both use their index in the group as the
                        // suffix and set the group flag in the caption.
                        if (resultRow.IsGroupElement)
                        {
                            from = olmTables.DtElementsAndSections.Compute("count(NodeIndex)", "IsSection= false and NodeIndex=" + resultRow.NodeIndex + " and IsGroupElement=false");
                            displayAsGroupElementInCableView = true;
                        }
                        else
                        {
                            from = olmTables.DtElementsAndSections.Compute("count(NodeIndex)", "IsSection= false and NodeIndex=" + resultRow.NodeIndex + " and IsSubElement=true");
                        }
                        newColumn = BuildDataColumn("Element_" + resultRow.FirstNodeNumberInGroup + "_" + resultRow.IndexInGroup, typeof(object), 0, string.Empty, null);
                        isGroupElement = true;
                    }

                    captionNoOfElements = from + "/" + count;
                    newColumn.Caption = elementCaption + "@" + positionCaption + "@" + captionNoOfElements + "@" + hiddenNodeIndex + "@" + isGroupElement.ToString() + "@" + displayAsGroupElementInCableView.ToString();

                    dtForGrid.Columns.Add(newColumn);
                }
            }
        }

        /// <summary>
        /// Adds the nine fixed columns in front of the slot columns. The statistics code skips them
        /// because their names start with neither "Element" nor "Section". The Title caption is
        /// built from the display settings with up to three lines: position or length with the
        /// distance unit, loss and/or reflectance in dB, then attenuation in dB/km.
        /// </summary>
        private void AddCommonColumns(IReportSettings reportSettings, ISettings settings)
        {
            dtForGrid.Columns.Add(BuildDataColumn("MeasurementDiagnostics", typeof(string), 0, string.Empty, null));
            var columnIdentifiers = BuildDataColumn("Identifiers", typeof(string), 0, string.Empty, null);
            columnIdentifiers.Caption = Resources.Identifiers;
            dtForGrid.Columns.Add(columnIdentifiers);
            var directionStatus = BuildDataColumn("Direction", typeof(MeasureDirection), 0, string.Empty, null);
            directionStatus.Caption = Resources.DirectionColoumn;
            dtForGrid.Columns.Add(directionStatus);
            var column = BuildDataColumn("Status", typeof(string), 0, string.Empty, null);
            column.Caption = Ralsanex.FastReporter.Common.Properties.Resources.Status;
            dtForGrid.Columns.Add(column);
            var wavelengthColumn = BuildDataColumn("Wavelength", typeof(string), 0, OtdrOlmConstants.WavelengthUnit, null);
            wavelengthColumn.Caption = OtdrOlmConstants.WavelengthColumnCaption;
            dtForGrid.Columns.Add(wavelengthColumn);
            var titleColumn = BuildDataColumn("Title", typeof(string), 0, OtdrOlmConstants.WavelengthUnit,
                null);
            StringBuilder title = new StringBuilder();
            if (settings.IsDisplayPosition || settings.IsDisplayLength)
            {
                // "Position/Length" is used only when positions, lengths, sections and elements
                // are all shown. Otherwise position takes precedence when elements are shown, and
                // "Length" is used when only sections are shown.
                if (settings.IsDisplayPosition && settings.IsDisplayLength && settings.IsDisplaySections &&
                    settings.IsDisplayElements)
                {
                    title.Append(Resources.PositionOrLength);
                }
                else if (settings.IsDisplayPosition && settings.IsDisplayElements)
                {
                    title.Append(Resources.Position);
                }
                else if (settings.IsDisplaySections)
                {
                    title.Append(Resources.Length);
                }

                title.Append(" (" + OtdrOlmConversionHelper.GetLinkLengthUnit(reportSettings.DistanceUnit) + ")\n");
            }

            if (settings.IsDisplayElementLoss || settings.IsDisplaySectionLoss || settings.IsDisplayReflectance)
            {
                // Loss and reflectance share one line only when elements are shown; otherwise the
                // line names whichever of the two is enabled. For example, element loss,
                // reflectance and elements all on gives "Loss, Refl (dB)", with the resource's
                // short name.
                if ((settings.IsDisplayElementLoss || settings.IsDisplaySectionLoss) && settings.IsDisplayReflectance && settings.IsDisplayElements)
                {
                    title.Append(Resources.Loss + ", " + Resources.Reflectance_ShortName);
                }
                else
                {
                    if (settings.IsDisplayElementLoss || settings.IsDisplaySectionLoss)
                    {
                        title.Append(Resources.Loss);
                    }
                    else
                    {
                        title.Append(Resources.Reflectance_ShortName);
                    }
                }

                title.Append(" (dB)\n");
            }

            // The attenuation line needs sections to be shown as well, and it is the only line
            // without a trailing newline.
            if (settings.IsDisplayAttenuation && settings.IsDisplaySections)
            {
                title.Append(Resources.Attenuation_ShortName);
                title.Append(" (dB/km)");
            }

            titleColumn.Caption = title.ToString();
            dtForGrid.Columns.Add(titleColumn);

            // These bookkeeping columns carry the measurement object, its ID and the flag that
            // separates statistics rows from measurement rows.
            dtForGrid.Columns.Add(BuildDataColumn("Measurement_Object", typeof(IMeasurement), 0, string.Empty, null));
            dtForGrid.Columns.Add(BuildDataColumn("MeasurementID", typeof(Int32), 0, string.Empty, null));
            dtForGrid.Columns.Add(BuildDataColumn("IsContainsStatistics", typeof(bool), 0, string.Empty, null));

        }

        /// <summary>
        /// Callers pass the column key in the first argument, for example "Element_4_0", and rows
        /// are later indexed by that name.
        /// </summary>
        private ResultDataColumn BuildDataColumn(string caption, Type datatype, ushort significantDigit, string unit, ThresholdItemCollection thresholdItems)
        {
            return new ResultDataColumn(caption, datatype, significantDigit, unit, thresholdItems);
        }

        /// <summary>
        /// Empties the snapshot and the rows of the current table but keeps its columns. Afterwards
        /// an empty selection matches the empty snapshot, so GetMergeTable without alwaysGetNew
        /// returns this emptied table rather than building a new one.
        /// </summary>
        internal void Clear()
        {
            measurementsUsedForGeneratingDataTable?.Clear();
            dtForGrid?.Clear();
        }

        /// <summary>
        /// Appends the statistics rows after the measurement rows and the statistics columns after
        /// all other columns, recording each index. For example, with 2 measurement rows and
        /// wavelengths 1310 and 1550, the three position rows take indices 2 to 4 and the first
        /// wavelength enumerated takes 5 to 10. The second wavelength then takes 11 to 16.
        /// </summary>
        private void AddStatisticsRowsAndColumns()
        {
            StatisticsRows.Clear();
            StatisticsColumns.Clear();
            int rowNo = elementAndSectionDetailsRowCount;
            AddRowForPosition("Position_Min", ref rowNo);
            AddRowForPosition("Position_Max", ref rowNo);
            AddRowForPosition("Position_Avg", ref rowNo);
            foreach (string wavelength in WavelengthList)
            {
                AddRowForLossReflAtt(wavelength, "Loss_Min", ref rowNo);
                AddRowForLossReflAtt(wavelength, "Loss_Max", ref rowNo);
                AddRowForLossReflAtt(wavelength, "Loss_Avg", ref rowNo);
                AddRowForLossReflAtt(wavelength, "ReflOrAtt_Min", ref rowNo);
                AddRowForLossReflAtt(wavelength, "ReflOrAtt_Max", ref rowNo);
                AddRowForLossReflAtt(wavelength, "ReflOrAtt_Avg", ref rowNo);
            }

            // Statistics column indices continue from the current count, which is the 9 fixed
            // columns plus the slot columns. With 5 slot columns, the nine statistics columns take
            // indices 14 to 22.
            int colNo = dtForGrid.Columns.Count;

            AddColumn("Statistics_Splice_Minimum", ref colNo, Resources.Statistics + "_" + Resources.ElementType_Splice + "_" + Resources.Minimum);
            AddColumn("Statistics_Splice_Maximum", ref colNo, Resources.Statistics + "_" + Resources.ElementType_Splice + "_" + Resources.Maximum);
            AddColumn("Statistics_Splice_Average", ref colNo, Resources.Statistics + "_" + Resources.ElementType_Splice + "_" + Resources.Average);

            AddColumn("Statistics_Connector_Minimum", ref colNo, Resources.Statistics + "_" + Resources.ElementType_Connector + "_" + Resources.Minimum);
            AddColumn("Statistics_Connector_Maximum", ref colNo, Resources.Statistics + "_" + Resources.ElementType_Connector + "_" + Resources.Maximum);
            AddColumn("Statistics_Connector_Average", ref colNo, Resources.Statistics + "_" + Resources.ElementType_Connector + "_" + Resources.Average);

            AddColumn("Statistics_Section_Minimum", ref colNo, Resources.Statistics + "_" + Resources.Section + "_" + Resources.Minimum);
            AddColumn("Statistics_Section_Maximum", ref colNo, Resources.Statistics + "_" + Resources.Section + "_" + Resources.Maximum);
            AddColumn("Statistics_Section_Average", ref colNo, Resources.Statistics + "_" + Resources.Section + "_" + Resources.Average);
        }

        /// <summary>
        /// The row is marked as a statistics row, and its index is recorded under the key. Keys are
        /// unique within a build because the maps are cleared first.
        /// </summary>
        private void AddRowForPosition(string key, ref int rowNumber)
        {
            var row = dtForGrid.NewRow();
            row["IsContainsStatistics"] = true;
            dtForGrid.Rows.Add(row);
            StatisticsRows.Add(key, rowNumber);
            rowNumber++;
        }

        /// <summary>
        /// The key is prefixed with the wavelength, for example "1310_Loss_Min". WavelengthList is
        /// a set, so no key is added twice.
        /// </summary>
        private void AddRowForLossReflAtt(string wavelength, string key, ref int rowNumber)
        {
            var row = dtForGrid.NewRow();
            row["IsContainsStatistics"] = true;
            dtForGrid.Rows.Add(row);
            StatisticsRows.Add(wavelength + "_" + key, rowNumber);
            rowNumber++;
        }

        /// <summary>
        /// The column is a plain object column with a localized caption of the form
        /// "Statistics_{type}_{Minimum|Maximum|Average}", its parts joined by underscores.
        /// </summary>
        private void AddColumn(string columnName, ref int columnNumber, string caption = null)
        {
            var column = dtForGrid.Columns.Add(columnName, typeof(object));
            column.Caption = caption;
            StatisticsColumns.Add(columnName, columnNumber);
            columnNumber++;
        }

        /// <summary>
        /// Computes two kinds of statistics. Down each element or section column, values from all
        /// measurement rows are aggregated and written into that column's statistics rows. Across
        /// each measurement row, values are aggregated per splice, connector and section in one
        /// object per row, which FillStatiscticsForColumns places in the statistics columns. The
        /// per-row objects are keyed by row index.
        /// </summary>
        private void FillStatisticsData(IReportSettings reportSettings)
        {
            Dictionary<int, MeasurementSectionStatistics> sectionStatisctics = new Dictionary<int, MeasurementSectionStatistics>();
            Dictionary<int, MeasurementSpliceStatistics> spliceStatisctics = new Dictionary<int, MeasurementSpliceStatistics>();
            Dictionary<int, MeasurementConnectorStatistics> connectorStatisctics = new Dictionary<int, MeasurementConnectorStatistics>();
            // One accumulator of each kind per measurement row, so index i always refers to grid
            // row i.
            for (int rowNumber = 0; rowNumber < elementAndSectionDetailsRowCount; rowNumber++)
            {
                sectionStatisctics.Add(rowNumber, new MeasurementSectionStatistics());
                spliceStatisctics.Add(rowNumber, new MeasurementSpliceStatistics());
                connectorStatisctics.Add(rowNumber, new MeasurementConnectorStatistics());
            }

            // Every column is scanned, but only the slot columns, whose names start with "Element"
            // or "Section", are aggregated. The statistics column names start with "Statistics"
            // and are not.
            for (int columnNumber = 0; columnNumber < dtForGrid.Columns.Count; columnNumber++)
            {
                bool isElement = dtForGrid.Columns[columnNumber].ColumnName.StartsWith("Element");
                bool isSection = dtForGrid.Columns[columnNumber].ColumnName.StartsWith("Section");
                if (isElement || isSection)
                {
                    //This dictionary has values sorted on the basis of references' wavelengths.
                    var elementSectionLossAndRef = new SortedDictionary<string, ElementSectionDetails>();
                    // Holds this column's minimum, maximum and list of positions (for elements) or
                    // lengths (for sections), together with the row of the minimum and of the
                    // maximum.
                    ElementOrSectionPositionDetails details = new ElementOrSectionPositionDetails();
                    // Each column gets one accumulator per known wavelength, so a measurement that
                    // lacks a wavelength leaves that accumulator untouched.
                    foreach (string requiredReference in WavelengthList)
                    {
                        elementSectionLossAndRef.Add(requiredReference, new ElementSectionDetails());
                    }

                    for (int rowNumber = 0; rowNumber < elementAndSectionDetailsRowCount; rowNumber++)
                    {
                        if (dtForGrid.Rows[rowNumber]["IsContainsStatistics"].Equals(false))
                        {
                            if (isElement)
                            {
                                // A measurement without an element in this slot has an empty cell,
                                // the "as" cast gives null and the row is skipped.
                                var elementDetails = dtForGrid.Rows[rowNumber][columnNumber] as ElementDetails;
                                if (elementDetails != null)
                                {
                                    calculateStatisticsForRows_ElementPositions(elementDetails, details, rowNumber, columnNumber);
                                    calculateStatisticsForRows_ElementLossAndReflectance(elementDetails, elementSectionLossAndRef, rowNumber, columnNumber);
                                    calculateStatisticsForColumns_Element(elementDetails, spliceStatisctics[rowNumber], connectorStatisctics[rowNumber], columnNumber);
                                }
                            }
                            else if (isSection)
                            {
                                var sectionDetails = dtForGrid.Rows[rowNumber][columnNumber] as SectionDetails;
                                if (sectionDetails != null)
                                {
                                    calculateStatisticsForRows_SectionLengths(sectionDetails, details, rowNumber, columnNumber);
                                    calculateStatisticsForRows_SectionLossAttenuation(sectionDetails, elementSectionLossAndRef, rowNumber, columnNumber);
                                    calculateStatisticsForColumns_Section(sectionDetails, sectionStatisctics[rowNumber], columnNumber);
                                }
                            }
                        }
                    }

                    // The results go into the statistics rows of this same column once all
                    // measurement rows have been visited.
                    if (isElement)
                    {
                        fillStatisticsForRows_ElementPostions(columnNumber, details, reportSettings);
                        fillStatisticsForRows_ElementLossAndReflectance(columnNumber, elementSectionLossAndRef);
                    }
                    else if (isSection)
                    {
                        fillStatisticsForRows_SectionLengths(columnNumber, details, reportSettings);
                        fillStatisticsForRows_SectionLossAndAttenuation(columnNumber, elementSectionLossAndRef);
                    }
                }
            }

            // Per-row statistics can be formatted only after every column has been scanned. After
            // that, the statistics rows get their wavelength labels.
            FillStatiscticsForColumns(sectionStatisctics, spliceStatisctics, connectorStatisctics, reportSettings);
            UpdateWavelengthDataForStatisticsRows();
        }

        /// <summary>
        /// Writes the wavelength into the Wavelength cell of each per-wavelength statistics row by
        /// taking the key text before the first underscore, so "1550_Loss_Min" gives "1550".
        /// Position rows match neither substring and are left blank.
        /// </summary>
        private void UpdateWavelengthDataForStatisticsRows()
        {
            foreach (var rowData in StatisticsRows)
            {
                if (rowData.Key.Contains("ReflOrAtt") || rowData.Key.Contains("Loss"))
                {
                    dtForGrid.Rows[rowData.Value]["Wavelength"] = rowData.Key.Substring(0, rowData.Key.IndexOf("_"));
                }
            }
        }

        /// <summary>
        /// Formats the per-row aggregates: section lengths are converted from the report unit to
        /// meters before formatting, and averages use finite values only. Each measurement row then
        /// gets the same accumulator object in all three columns of its type, so for row 0 the
        /// splice minimum, maximum and average columns all hold spliceStatisctics[0]; the reader
        /// picks the field.
        /// </summary>
        private void FillStatiscticsForColumns(Dictionary<int, MeasurementSectionStatistics> measureSectionStatisctics, Dictionary<int, MeasurementSpliceStatistics> measureSpliceStatisctics, Dictionary<int, MeasurementConnectorStatistics> measureConnectorStatisctics, IReportSettings reportSettings)
        {
            foreach (var columnData in measureSectionStatisctics.Values)
            {
                // An infinite minimum or maximum is shown as "---" rather than formatted.
                columnData.FormattedMinSectionLength = double.IsInfinity(columnData.MinSectionLength) ? "---" : OtdrFormatter.CurrentFormatter.FormatDistance(OtdrOlmConversionHelper.TransformValueToMeters(columnData.MinSectionLength, reportSettings.DistanceUnit), false);
                columnData.FormattedMaxSectionLength = double.IsInfinity(columnData.MaxSectionLength) ? "---" : OtdrFormatter.CurrentFormatter.FormatDistance(OtdrOlmConversionHelper.TransformValueToMeters(columnData.MaxSectionLength, reportSettings.DistanceUnit), false);
                // NaN and infinities are removed before averaging. If nothing is left, the average
                // is NaN.
                columnData.LengthList.RemoveAll(e => e.Equals(double.NaN) || e.Equals(double.PositiveInfinity) || e.Equals(double.NegativeInfinity));
                if (columnData.LengthList.Count > 0)
                {
                    columnData.AvgSectionLength = columnData.LengthList.Sum() / columnData.LengthList.Count;
                }
                else
                {
                    columnData.AvgSectionLength = double.NaN;
                }

                columnData.FormattedAvgSectionLength = double.IsInfinity(columnData.AvgSectionLength) ? "---" : OtdrFormatter.CurrentFormatter.FormatDistance(OtdrOlmConversionHelper.TransformValueToMeters(columnData.AvgSectionLength, reportSettings.DistanceUnit), false);
                foreach (var details in columnData.Details.Values)
                {
                    FormatValuesAndCalculateAverage(details, false);
                }
            }

            foreach (var columnData in measureConnectorStatisctics.Values)
            {
                foreach (var details in columnData.Details.Values)
                {
                    FormatValuesAndCalculateAverage(details, true);
                }
            }

            foreach (var columnData in measureSpliceStatisctics.Values)
            {
                foreach (var details in columnData.Details.Values)
                {
                    FormatValuesAndCalculateAverage(details, true);
                }
            }

            for (int i = 0; i < elementAndSectionDetailsRowCount; i++)
            {
                if (dtForGrid.Rows[i]["IsContainsStatistics"].Equals(false))
                {
                    // Any statistics column that is not a splice or connector column receives the
                    // section accumulator; the nine StatisticsColumns entries are the only columns
                    // visited.
                    foreach (var item in StatisticsColumns.Values)
                    {
                        if (dtForGrid.Columns[item].ColumnName == "Statistics_Splice_Minimum" || dtForGrid.Columns[item].ColumnName == "Statistics_Splice_Maximum" || dtForGrid.Columns[item].ColumnName == "Statistics_Splice_Average")
                        {
                            dtForGrid.Rows[i][item] = measureSpliceStatisctics[i];
                        }
                        else if (dtForGrid.Columns[item].ColumnName == "Statistics_Connector_Minimum" || dtForGrid.Columns[item].ColumnName == "Statistics_Connector_Maximum" || dtForGrid.Columns[item].ColumnName == "Statistics_Connector_Average")
                        {
                            dtForGrid.Rows[i][item] = measureConnectorStatisctics[i];
                        }
                        else
                        {
                            dtForGrid.Rows[i][item] = measureSectionStatisctics[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Minimum and maximum are written as "rowIndex|formatted value", and the average as the
        /// value alone. For example, the smallest position 0.532 found in grid row 1 gives "1|"
        /// followed by the formatted distance.
        /// </summary>
        private void fillStatisticsForRows_ElementPostions(int columnNum, ElementOrSectionPositionDetails details, IReportSettings reportSettings)
        {
            FormatValuesAndCalculateAverageForPosition(details, reportSettings);
            dtForGrid.Rows[StatisticsRows["Position_Min"]][columnNum] = details.MinRowNumber.ToString() + "|" +
                                                                        details.FormattedMinPositionOrLength;
            dtForGrid.Rows[StatisticsRows["Position_Max"]][columnNum] = details.MaxRowNumber.ToString() + "|" + details.FormattedMaxPositionOrLength;
            dtForGrid.Rows[StatisticsRows["Position_Avg"]][columnNum] = details.FormattedAvgPositionOrLength;
        }

        /// <summary>
        /// Section columns write their lengths into the same Position rows, since each section has
        /// a column of its own.
        /// </summary>
        private void fillStatisticsForRows_SectionLengths(int columnNum, ElementOrSectionPositionDetails details, IReportSettings reportSettings)
        {
            FormatValuesAndCalculateAverageForPosition(details, reportSettings);
            dtForGrid.Rows[StatisticsRows["Position_Min"]][columnNum] = details.MinRowNumber.ToString() + "|" +
                                                                        details.FormattedMinPositionOrLength;
            dtForGrid.Rows[StatisticsRows["Position_Max"]][columnNum] = details.MaxRowNumber.ToString() + "|" + details.FormattedMaxPositionOrLength;
            dtForGrid.Rows[StatisticsRows["Position_Avg"]][columnNum] = details.FormattedAvgPositionOrLength;
        }

        /// <summary>
        /// For each wavelength the accumulator is formatted and written into that wavelength's six
        /// rows, for example "1310" into the "1310_Loss_Max" row as
        /// "MaxLossRowNumber|FormattedMaxLoss". The ContainsKey checks skip wavelengths that have
        /// no statistics rows.
        /// </summary>
        private void fillStatisticsForRows_ElementLossAndReflectance(int columnNum, SortedDictionary<string, ElementSectionDetails> elementLossRefl)
        {
            foreach (var rowDetail in elementLossRefl)
            {
                var eldetails = rowDetail.Value;
                FormatValuesAndCalculateAverage(eldetails, true);
                if (StatisticsRows.ContainsKey(rowDetail.Key + "_Loss_Max"))
                {
                    dtForGrid.Rows[StatisticsRows[rowDetail.Key + "_Loss_Max"]][columnNum] = eldetails.MaxLossRowNumber + "|" + eldetails.FormattedMaxLoss;
                }

                if (StatisticsRows.ContainsKey(rowDetail.Key + "_Loss_Min"))
                {
                    dtForGrid.Rows[StatisticsRows[rowDetail.Key + "_Loss_Min"]][columnNum] = eldetails.MinLossRowNumber + "|" + eldetails.FormattedMinLoss;
                }

                if (StatisticsRows.ContainsKey(rowDetail.Key + "_Loss_Avg"))
                {
                    dtForGrid.Rows[StatisticsRows[rowDetail.Key + "_Loss_Avg"]][columnNum] = eldetails.FormattedAvgLoss;
                }

                if (StatisticsRows.ContainsKey(rowDetail.Key + "_ReflOrAtt_Max"))
                {
                    dtForGrid.Rows[StatisticsRows[rowDetail.Key + "_ReflOrAtt_Max"]][columnNum] = eldetails.MaxReflOrAttRowNumber + "|" + eldetails.FormattedMaxRefOrAtt;
                }

                if (StatisticsRows.ContainsKey(rowDetail.Key + "_ReflOrAtt_Min"))
                {
                    dtForGrid.Rows[StatisticsRows[rowDetail.Key + "_ReflOrAtt_Min"]][columnNum] = eldetails.MinReflOrAttRowNumber + "|" + eldetails.FormattedMinReflOrAtt;
                }

                if (StatisticsRows.ContainsKey(rowDetail.Key + "_ReflOrAtt_Avg"))
                {
                    dtForGrid.Rows[StatisticsRows[rowDetail.Key + "_ReflOrAtt_Avg"]][columnNum] = eldetails.FormattedAvgRefOrAtt;
                }
            }
        }

        /// <summary>
        /// Works like the element version, but passes false so that attenuation is formatted as a
        /// plain three-decimal number rather than as reflectance.
        /// </summary>
        private void fillStatisticsForRows_SectionLossAndAttenuation(int columnNum, SortedDictionary<string, ElementSectionDetails> sectionLossAtt)
        {
            foreach (var rowDetail in sectionLossAtt)
            {
                var sectionDetails = rowDetail.Value;
                FormatValuesAndCalculateAverage(sectionDetails, false);
                if (StatisticsRows.ContainsKey(rowDetail.Key + "_Loss_Max"))
                {
                    dtForGrid.Rows[StatisticsRows[rowDetail.Key + "_Loss_Max"]][columnNum] = sectionDetails.MaxLossRowNumber + "|" + sectionDetails.FormattedMaxLoss;
                }

                if (StatisticsRows.ContainsKey(rowDetail.Key + "_Loss_Min"))
                {
                    dtForGrid.Rows[StatisticsRows[rowDetail.Key + "_Loss_Min"]][columnNum] = sectionDetails.MinLossRowNumber + "|" + sectionDetails.FormattedMinLoss;
                }

                if (StatisticsRows.ContainsKey(rowDetail.Key + "_Loss_Avg"))
                {
                    dtForGrid.Rows[StatisticsRows[rowDetail.Key + "_Loss_Avg"]][columnNum] = sectionDetails.FormattedAvgLoss;
                }

                if (StatisticsRows.ContainsKey(rowDetail.Key + "_ReflOrAtt_Max"))
                {
                    dtForGrid.Rows[StatisticsRows[rowDetail.Key + "_ReflOrAtt_Max"]][columnNum] = sectionDetails.MaxReflOrAttRowNumber + "|" + sectionDetails.FormattedMaxRefOrAtt;
                }

                if (StatisticsRows.ContainsKey(rowDetail.Key + "_ReflOrAtt_Min"))
                {
                    dtForGrid.Rows[StatisticsRows[rowDetail.Key + "_ReflOrAtt_Min"]][columnNum] = sectionDetails.MinReflOrAttRowNumber + "|" + sectionDetails.FormattedMinReflOrAtt;
                }

                if (StatisticsRows.ContainsKey(rowDetail.Key + "_ReflOrAtt_Avg"))
                {
                    dtForGrid.Rows[StatisticsRows[rowDetail.Key + "_ReflOrAtt_Avg"]][columnNum] = sectionDetails.FormattedAvgRefOrAtt;
                }
            }
        }

        /// <summary>
        /// Adds one element of a measurement row to that row's splice or connector accumulators,
        /// per wavelength. Group elements, router and hidden spans, and elements located after the
        /// link are left out. Splices track loss only, while connectors track loss and reflectance
        /// with saturation flags. MinColumnNumber and MaxColumnNumber belong to the accumulator
        /// rather than to one wavelength, so the last update from any wavelength sets them.
        /// </summary>
        private void calculateStatisticsForColumns_Element(ElementDetails currentElementDetails, MeasurementSpliceStatistics spliceStatistics, MeasurementConnectorStatistics connectorStatistics, int columnNum)
        {
            if (!currentElementDetails.IsGroupElement && !currentElementDetails.Element.SpanInfo.HasFlag(SpanInfo.Router) && !currentElementDetails.Element.SpanInfo.HasFlag(SpanInfo.HiddenElement) && currentElementDetails.Element.ElementLocation != ElementLocation.AfterLink)
            {
                foreach (var referenceWavelengthDetails in currentElementDetails.LossReflectance)
                {
                    if (currentElementDetails.Element.Type == ElementType.Splice)
                    {
                        if (spliceStatistics.Details.ContainsKey(referenceWavelengthDetails.Key))
                        {
                            var details = spliceStatistics.Details[referenceWavelengthDetails.Key];
                            // GetReflectance also reads loss text, stripping any "AB", "BA" or ">"
                            // marker; the saturation flag it returns is not used for loss.
                            double loss = GetReflectance(referenceWavelengthDetails.Value.Loss, out bool isReflectanceSaturated);
                            var compareWith = details.MinLoss;
                            // double.Equals treats NaN as equal to NaN, unlike ==, so this finds
                            // an accumulator with no value yet; when the maximum is NaN as well,
                            // the current value becomes both minimum and maximum.
                            if (compareWith.Equals(double.NaN))
                            {
                                compareWith = details.MaxLoss;
                                if (compareWith.Equals(double.NaN))
                                {
                                    details.MinLoss = details.MaxLoss = loss;
                                    spliceStatistics.MinColumnNumber = spliceStatistics.MaxColumnNumber = columnNum;
                                }
                            }

                            if (loss < details.MinLoss)
                            {
                                details.MinLoss = loss;
                                spliceStatistics.MinColumnNumber = columnNum;
                            }

                            if (loss > details.MaxLoss)
                            {
                                details.MaxLoss = loss;
                                spliceStatistics.MaxColumnNumber = columnNum;
                            }

                            details.LossList.Add(loss);
                        }
                        else
                        {
                            // The first time a wavelength appears in this row, a new accumulator
                            // is created with this loss as both minimum and maximum.
                            var details = new ElementSectionDetails();
                            double lossValue = GetReflectance(referenceWavelengthDetails.Value.Loss, out bool isReflectanceSaturated);
                            details.MinLoss = details.MaxLoss = lossValue;
                            spliceStatistics.Details.Add(referenceWavelengthDetails.Key, details);
                            spliceStatistics.MinColumnNumber = spliceStatistics.MaxColumnNumber = columnNum;
                            details.LossList.Add(lossValue);
                        }
                    }

                    if (currentElementDetails.Element.Type == ElementType.Connector)
                    {
                        if (connectorStatistics.Details.ContainsKey(referenceWavelengthDetails.Key))
                        {
                            var details = connectorStatistics.Details[referenceWavelengthDetails.Key];
                            double loss = GetReflectance(referenceWavelengthDetails.Value.Loss, out bool isReflectanceSaturated);
                            var compareWith = details.MinLoss;
                            if (compareWith.Equals(double.NaN))
                            {
                                compareWith = details.MaxLoss;
                                if (compareWith.Equals(double.NaN))
                                {
                                    details.MaxLoss = details.MinLoss = loss;
                                    connectorStatistics.MinColumnNumber = connectorStatistics.MaxColumnNumber = columnNum;
                                }
                            }

                            // Infinite connector values still go into the lists but cannot become
                            // minimum or maximum; they are removed before averaging.
                            if (!double.IsInfinity(loss))
                            {
                                if (loss < details.MinLoss)
                                {
                                    details.MinLoss = loss;
                                    connectorStatistics.MinColumnNumber = columnNum;
                                }

                                if (loss > details.MaxLoss)
                                {
                                    details.MaxLoss = loss;
                                    connectorStatistics.MaxColumnNumber = columnNum;
                                }
                            }

                            details.LossList.Add(loss);

                            double reflectance = GetReflectance(referenceWavelengthDetails.Value.Reflectance, out bool isReflSaturated);
                            compareWith = details.MinRefOrAtt;
                            if (compareWith.Equals(double.NaN))
                            {
                                compareWith = details.MaxRefOrAtt;
                                if (compareWith.Equals(double.NaN))
                                {
                                    details.MaxRefOrAtt = details.MinRefOrAtt = reflectance;
                                    // The saturation flag travels with the value that is minimum
                                    // or maximum, so formatting can mark a saturated reflectance.
                                    details.IsMaxReflectanceSaturated = details.IsMinReflectanceSaturated = isReflSaturated;
                                }
                            }

                            if (!double.IsInfinity(reflectance))
                            {
                                if (reflectance < details.MinRefOrAtt)
                                {
                                    details.MinRefOrAtt = reflectance;
                                    details.IsMinReflectanceSaturated = isReflSaturated;
                                }

                                if (reflectance > details.MaxRefOrAtt)
                                {
                                    details.MaxRefOrAtt = reflectance;
                                    details.IsMaxReflectanceSaturated = isReflSaturated;
                                }
                            }

                            details.ReflOrAttList.Add(reflectance);
                        }
                        else
                        {
                            var details = new ElementSectionDetails();
                            double lossValue = GetReflectance(referenceWavelengthDetails.Value.Loss, out bool isLossSaturated);
                            double reflValue = GetReflectance(referenceWavelengthDetails.Value.Reflectance, out bool isReflectanceSaturated);
                            details.MaxLoss = details.MinLoss = lossValue;
                            details.MaxRefOrAtt = details.MinRefOrAtt = reflValue;
                            details.IsMaxReflectanceSaturated = details.IsMinReflectanceSaturated = isReflectanceSaturated;
                            connectorStatistics.Details.Add(referenceWavelengthDetails.Key, details);
                            connectorStatistics.MinColumnNumber = connectorStatistics.MaxColumnNumber = columnNum;
                            details.LossList.Add(lossValue);
                            details.ReflOrAttList.Add(reflValue);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Adds one section of a measurement row to that row's section accumulator. Router,
        /// PositionB and hidden spans are left out. The length is tracked directly, and loss and
        /// attenuation are tracked per wavelength. Text that fails to parse becomes NaN. Such a NaN
        /// can seed an accumulator, but because its minimum and maximum stay NaN, the next valid
        /// value seeds it again.
        /// </summary>
        private void calculateStatisticsForColumns_Section(SectionDetails currentElementDetails,
            MeasurementSectionStatistics measureStat, int columnNum)
        {
            if (!currentElementDetails.Element.SpanInfo.HasFlag(SpanInfo.Router) && !currentElementDetails.Element.SpanInfo.HasFlag(SpanInfo.PositionB) && !currentElementDetails.Element.SpanInfo.HasFlag(SpanInfo.HiddenElement))
            {
                double lenValue = Convert.ToDouble(currentElementDetails.Length);
                var compareWith = measureStat.MinSectionLength;
                if (compareWith.Equals(double.NaN))
                {
                    compareWith = measureStat.MaxSectionLength;
                    if (compareWith.Equals(double.NaN))
                    {
                        measureStat.MaxSectionLength = measureStat.MinSectionLength = lenValue;
                    }
                }

                if (lenValue < measureStat.MinSectionLength)
                {
                    measureStat.MinSectionLength = lenValue;
                }

                if (lenValue > measureStat.MaxSectionLength)
                {
                    measureStat.MaxSectionLength = lenValue;
                }

                measureStat.LengthList.Add(lenValue);

                foreach (var wavelengthDetail in currentElementDetails.AttenuationLoss)
                {
                    if (measureStat.Details.ContainsKey(wavelengthDetail.Key))
                    {
                        var details = measureStat.Details[wavelengthDetail.Key];
                        if (!double.TryParse(wavelengthDetail.Value.Loss, out double parsedLoss))
                        {
                            parsedLoss = double.NaN;
                        }

                        // Infinite loss values are skipped entirely here, so they are neither
                        // compared nor added to the list.
                        if (!double.IsInfinity(parsedLoss))
                        {
                            compareWith = details.MinLoss;
                            if (compareWith.Equals(double.NaN))
                            {
                                compareWith = details.MaxLoss;
                                if (compareWith.Equals(double.NaN))
                                {
                                    details.MaxLoss = details.MinLoss = parsedLoss;
                                }
                            }

                            if (parsedLoss < details.MinLoss)
                            {
                                details.MinLoss = parsedLoss;
                                measureStat.MinColumnNumber = columnNum;
                            }

                            if (parsedLoss > details.MaxLoss)
                            {
                                details.MaxLoss = parsedLoss;
                                measureStat.MaxColumnNumber = columnNum;
                            }

                            details.LossList.Add(parsedLoss);
                        }

                        if (!double.TryParse(wavelengthDetail.Value.Attenuation, out double parsedAtt))
                        {
                            parsedAtt = double.NaN;
                        }

                        if (!double.IsInfinity(parsedAtt))
                        {
                            compareWith = details.MinRefOrAtt;
                            if (compareWith.Equals(double.NaN))
                            {
                                compareWith = details.MaxRefOrAtt;
                                if (compareWith.Equals(double.NaN))
                                {
                                    details.MaxRefOrAtt = details.MinRefOrAtt = parsedAtt;
                                }
                            }

                            if (parsedAtt < details.MinRefOrAtt)
                            {
                                details.MinRefOrAtt = parsedAtt;
                            }

                            if (parsedAtt > details.MaxRefOrAtt)
                            {
                                details.MaxRefOrAtt = parsedAtt;
                            }

                            details.ReflOrAttList.Add(parsedAtt);
                        }
                    }
                    else
                    {
                        // A new wavelength accumulator is seeded with this section's parsed
                        // values, even when they are NaN, and the column number is recorded as
                        // both minimum and maximum.
                        var details = new ElementSectionDetails();
                        if (!double.TryParse(wavelengthDetail.Value.Loss, out double parsedLoss))
                        {
                            parsedLoss = double.NaN;
                        }

                        if (!double.TryParse(wavelengthDetail.Value.Attenuation, out double parsedAtt))
                        {
                            parsedAtt = double.NaN;
                        }

                        details.MaxLoss = details.MinLoss = parsedLoss;
                        details.MaxRefOrAtt = details.MinRefOrAtt = parsedAtt;
                        measureStat.Details.Add(wavelengthDetail.Key, details);
                        measureStat.MinColumnNumber = measureStat.MaxColumnNumber = columnNum;
                        details.LossList.Add(parsedLoss);
                        details.ReflOrAttList.Add(parsedAtt);
                    }
                }
            }


        }

        /// <summary>
        /// Aggregates element positions down one column, keeping the grid row of the minimum and of
        /// the maximum. The first value seeds both before the infinity check. Later infinite values
        /// are listed but not compared, and are removed before averaging.
        /// </summary>
        private void calculateStatisticsForRows_ElementPositions(ElementDetails currentElementDetails, ElementOrSectionPositionDetails posLenDetails, int rowNum, int colNum)
        {
            double positionValue = Convert.ToDouble(currentElementDetails.Position);
            var compareWith = posLenDetails.MinPositionOrLength;
            // Equals is used rather than == because NaN == NaN is false, while NaN.Equals(NaN) is
            // true, which is how an accumulator with no value yet is recognised.
            if (compareWith.Equals(double.NaN))
            {
                compareWith = posLenDetails.MaxPositionOrLength;
                if (compareWith.Equals(double.NaN))
                {
                    posLenDetails.MaxPositionOrLength = posLenDetails.MinPositionOrLength = positionValue;
                    posLenDetails.MinRowNumber = posLenDetails.MaxRowNumber = rowNum;
                }
            }

            if (!double.IsInfinity(positionValue))
            {
                if (positionValue < posLenDetails.MinPositionOrLength)
                {
                    posLenDetails.MinPositionOrLength = positionValue;
                    posLenDetails.MinRowNumber = rowNum;
                }

                if (positionValue > posLenDetails.MaxPositionOrLength)
                {
                    posLenDetails.MaxPositionOrLength = positionValue;
                    posLenDetails.MaxRowNumber = rowNum;
                }
            }

            posLenDetails.PositionOrLengthList.Add(positionValue);


        }

        /// <summary>
        /// Works like the position version, but for section lengths in the same column accumulator.
        /// </summary>
        private void calculateStatisticsForRows_SectionLengths(SectionDetails currentSectionDetails,
            ElementOrSectionPositionDetails posLenDetails, int rowNum, int colNum)
        {
            double lenValue = Convert.ToDouble(currentSectionDetails.Length);
            var compareWith = posLenDetails.MinPositionOrLength;
            if (compareWith.Equals(double.NaN))
            {
                compareWith = posLenDetails.MaxPositionOrLength;
                if (compareWith.Equals(double.NaN))
                {
                    posLenDetails.MaxPositionOrLength = posLenDetails.MinPositionOrLength = lenValue;
                    posLenDetails.MaxRowNumber = posLenDetails.MinRowNumber = rowNum;
                }
            }

            if (!double.IsInfinity(lenValue))
            {
                if (lenValue < posLenDetails.MinPositionOrLength)
                {
                    posLenDetails.MinPositionOrLength = lenValue;
                    posLenDetails.MinRowNumber = rowNum;
                }

                if (lenValue > posLenDetails.MaxPositionOrLength)
                {
                    posLenDetails.MaxPositionOrLength = lenValue;
                    posLenDetails.MaxRowNumber = rowNum;
                }
            }

            posLenDetails.PositionOrLengthList.Add(lenValue);



        }

        /// <summary>
        /// Aggregates section loss and attenuation down one column, per wavelength, only for the
        /// wavelengths this section carries. Text that fails to parse becomes NaN. NaN passes the
        /// infinity check but loses every &lt; and &gt; comparison, so it changes the minimum or
        /// maximum only by seeding an empty accumulator, and it is removed before averaging.
        /// </summary>
        private void calculateStatisticsForRows_SectionLossAttenuation(SectionDetails currentSectionDetails,
            SortedDictionary<string, ElementSectionDetails> sectionLossAndAtt, int rowNum, int colNum)
        {
            foreach (var wlDetails in sectionLossAndAtt)
            {
                if (currentSectionDetails.AttenuationLoss.ContainsKey(wlDetails.Key))
                {
                    var details = wlDetails.Value;
                    var lossRefDetails = currentSectionDetails.AttenuationLoss[wlDetails.Key];
                    double lossValue;
                    if (!double.TryParse(lossRefDetails.Loss, out lossValue))
                    {
                        lossValue = double.NaN;
                    }

                    if (!double.IsInfinity(lossValue))
                    {
                        var compareWith = details.MinLoss;
                        if (compareWith.Equals(double.NaN))
                        {
                            compareWith = details.MaxLoss;
                            if (compareWith.Equals(double.NaN))
                            {
                                details.MaxLoss = details.MinLoss = lossValue;
                                details.MinLossRowNumber = details.MaxLossRowNumber = rowNum;
                            }
                        }

                        if (lossValue < details.MinLoss)
                        {
                            details.MinLoss = lossValue;
                            details.MinLossRowNumber = rowNum;
                        }

                        if (lossValue > details.MaxLoss)
                        {
                            details.MaxLoss = lossValue;
                            details.MaxLossRowNumber = rowNum;
                        }


                        details.LossList.Add(lossValue);
                    }


                    double attenuationValue;
                    if (!double.TryParse(lossRefDetails.Attenuation, out attenuationValue))
                    {
                        attenuationValue = double.NaN;
                    }

                    if (!double.IsInfinity(attenuationValue))
                    {
                        var compareWith = details.MinRefOrAtt;
                        if (compareWith.Equals(double.NaN))
                        {
                            compareWith = details.MaxRefOrAtt;
                            if (compareWith.Equals(double.NaN))
                            {
                                details.MaxRefOrAtt = details.MinRefOrAtt = attenuationValue;
                                details.MinReflOrAttRowNumber = details.MaxReflOrAttRowNumber = rowNum;
                            }
                        }

                        if (attenuationValue < details.MinRefOrAtt)
                        {
                            details.MinRefOrAtt = attenuationValue;
                            details.MinReflOrAttRowNumber = rowNum;
                        }

                        if (attenuationValue > details.MaxRefOrAtt)
                        {
                            details.MaxRefOrAtt = attenuationValue;
                            details.MaxReflOrAttRowNumber = rowNum;
                        }

                        details.ReflOrAttList.Add(attenuationValue);
                    }
                }
            }


        }

        /// <summary>
        /// Aggregates element loss and reflectance down one column, per wavelength, keeping the
        /// rows of the minimum and maximum. For reflectance it also keeps the status of the
        /// matching physical event, which FormatReflectance receives together with the value.
        /// </summary>
        private void calculateStatisticsForRows_ElementLossAndReflectance(ElementDetails currentElementDetails, SortedDictionary<string, ElementSectionDetails> elementLosses, int rowNum, int colNum)
        {
            foreach (var referenceWavelengthDetails in elementLosses)
            {
                if (currentElementDetails.LossReflectance.ContainsKey(referenceWavelengthDetails.Key))
                {
                    var details = referenceWavelengthDetails.Value;
                    var lossRefDetails = currentElementDetails.LossReflectance[referenceWavelengthDetails.Key];
                    double loss = GetReflectance(lossRefDetails.Loss, out bool lossSaturatedIndication);
                    if (!double.IsInfinity(loss))
                    {
                        var compareWith = details.MinLoss;
                        if (compareWith.Equals(double.NaN))
                        {
                            compareWith = details.MaxLoss;
                            if (compareWith.Equals(double.NaN))
                            {
                                details.MaxLoss = details.MinLoss = loss;
                                details.MinLossRowNumber = details.MaxLossRowNumber = rowNum;
                            }
                        }

                        if (loss < details.MinLoss)
                        {
                            details.MinLoss = loss;
                            details.MinLossRowNumber = rowNum;
                        }

                        if (loss > details.MaxLoss)
                        {
                            details.MaxLoss = loss;
                            details.MaxLossRowNumber = rowNum;
                        }

                        referenceWavelengthDetails.Value.LossList.Add(loss);
                    }


                    double reflectance = GetReflectance(lossRefDetails.Reflectance, out bool isReflectanceSaturated);

                    if (!double.IsInfinity(reflectance))
                    {
                        OlmPhysicalEvent appropriatePhysicalEvent = null;
                        // DWDM keys are matched by turning both sides into nanometre text with
                        // three decimals, so key "1550.120" matches an event wavelength of
                        // 1.55012e-6 m. Other keys are compared with the formatter's wavelength
                        // text. First requires a matching event for the key and throws
                        // InvalidOperationException when there is none.
                        if (OtdrOlmSummaryInformation.IsDwdmMeasure(currentElementDetails.Element.MeasurementPair.PrimaryMeasurement))
                        {
                            appropriatePhysicalEvent = ((BaseLinkElement)currentElementDetails.Element.OriginalLinkElement).PhysicalEvents.First(p => double.Parse(referenceWavelengthDetails.Key).ToString("F3") == (p.Wavelength * Math.Pow(10, 9)).ToString("F3"));
                        }
                        else
                        {
                            appropriatePhysicalEvent = ((BaseLinkElement)currentElementDetails.Element.OriginalLinkElement).PhysicalEvents.First(p => referenceWavelengthDetails.Key == OtdrFormatter.CurrentFormatter.FormatWavelength(p.Wavelength));
                        }

                        var compareWith = details.MinRefOrAtt;
                        if (compareWith.Equals(double.NaN))
                        {
                            compareWith = details.MaxRefOrAtt;
                            if (compareWith.Equals(double.NaN))
                            {
                                details.MaxRefOrAtt = details.MinRefOrAtt = reflectance;
                                details.MinReflOrAttRowNumber = details.MaxReflOrAttRowNumber = rowNum;
                                // The saturation flag and the event status are stored with the
                                // seeding value, so they describe the same element as the minimum
                                // and maximum.
                                details.IsMaxReflectanceSaturated = details.IsMinReflectanceSaturated = isReflectanceSaturated;
                                if (appropriatePhysicalEvent != null)
                                    details.MinElementStatus = details.MaxElementStatus = appropriatePhysicalEvent.PhysicalEvent.Status;
                            }
                        }

                        if (reflectance < details.MinRefOrAtt)
                        {
                            details.MinRefOrAtt = reflectance;
                            details.MinReflOrAttRowNumber = rowNum;
                            details.IsMinReflectanceSaturated = isReflectanceSaturated;
                            if (appropriatePhysicalEvent != null)
                                details.MinElementStatus = appropriatePhysicalEvent.PhysicalEvent.Status;
                        }

                        if (reflectance > details.MaxRefOrAtt)
                        {
                            details.MaxRefOrAtt = reflectance;
                            details.MaxReflOrAttRowNumber = rowNum;
                            details.IsMaxReflectanceSaturated = isReflectanceSaturated;
                            if (appropriatePhysicalEvent != null)
                                details.MaxElementStatus = appropriatePhysicalEvent.PhysicalEvent.Status;
                        }

                        referenceWavelengthDetails.Value.ReflOrAttList.Add(reflectance);
                    }


                }
            }


        }

        /// <summary>
        /// Min and max are converted from the report distance unit to meters and then formatted,
        /// with infinities shown as "---". The average uses finite entries only, so positions 1.0,
        /// 2.0 and an unparsed NaN average to 1.5, and it becomes NaN when no finite entry remains.
        /// </summary>
        private void FormatValuesAndCalculateAverageForPosition(ElementOrSectionPositionDetails details, IReportSettings reportSettings)
        {
            details.FormattedMinPositionOrLength = double.IsInfinity(details.MinPositionOrLength) ? "---" : OtdrFormatter.CurrentFormatter.FormatDistance(OtdrOlmConversionHelper.TransformValueToMeters(details.MinPositionOrLength, reportSettings.DistanceUnit), false);
            details.FormattedMaxPositionOrLength = double.IsInfinity(details.MaxPositionOrLength) ? "---" : OtdrFormatter.CurrentFormatter.FormatDistance(OtdrOlmConversionHelper.TransformValueToMeters(details.MaxPositionOrLength, reportSettings.DistanceUnit), false);
            details.PositionOrLengthList.RemoveAll(e => e.Equals(double.NaN) || e.Equals(double.PositiveInfinity) || e.Equals(double.NegativeInfinity));
            if (details.PositionOrLengthList.Count > 0)
            {
                details.AvgPositionOrLength = details.PositionOrLengthList.Sum() / details.PositionOrLengthList.Count;
            }
            else
            {
                details.AvgPositionOrLength = double.NaN;
            }

            details.FormattedAvgPositionOrLength = double.IsInfinity(details.AvgPositionOrLength) ? "---" : OtdrFormatter.CurrentFormatter.FormatDistance(OtdrOlmConversionHelper.TransformValueToMeters(details.AvgPositionOrLength, reportSettings.DistanceUnit), false);
        }

        /// <summary>
        /// Formats loss values and averages the finite entries of both lists. Element values use
        /// FormatReflectance with the stored minimum or maximum event status, and the average uses
        /// the minimum's status. Section values are attenuations printed with three decimals, so
        /// 0.33 and 0.35 give min "0.330", max "0.350" and average "0.340".
        /// </summary>
        private void FormatValuesAndCalculateAverage(ElementSectionDetails details, bool isElement)
        {
            details.FormattedMinLoss = double.IsInfinity(details.MinLoss) ? "---" : OtdrFormatter.CurrentFormatter.FormatLoss(details.MinLoss);
            details.FormattedMaxLoss = double.IsInfinity(details.MaxLoss) ? "---" : OtdrFormatter.CurrentFormatter.FormatLoss(details.MaxLoss);
            details.LossList.RemoveAll(e => e.Equals(double.NaN) || e.Equals(double.PositiveInfinity) || e.Equals(double.NegativeInfinity));
            if (details.LossList.Count > 0)
            {
                details.AvgLoss = details.LossList.Sum() / details.LossList.Count;
            }
            else
            {
                details.AvgLoss = double.NaN;
            }

            details.ReflOrAttList.RemoveAll(e => e.Equals(double.NaN) || e.Equals(double.PositiveInfinity) || e.Equals(double.NegativeInfinity));
            if (details.ReflOrAttList.Count > 0)
            {
                details.AvgRefOrAtt = details.ReflOrAttList.Sum() / details.ReflOrAttList.Count;
            }
            else
            {
                details.AvgRefOrAtt = double.NaN;
            }

            details.FormattedAvgLoss = double.IsInfinity(details.AvgLoss) ? "---" : OtdrFormatter.CurrentFormatter.FormatLoss(details.AvgLoss);
            if (isElement)
            {
                details.FormattedMinReflOrAtt = double.IsInfinity(details.MinRefOrAtt) ? "---" : OtdrFormatter.CurrentFormatter.FormatReflectance(details.MinRefOrAtt, details.MinElementStatus);
                details.FormattedMaxRefOrAtt = double.IsInfinity(details.MaxRefOrAtt) ? "---" : OtdrFormatter.CurrentFormatter.FormatReflectance(details.MaxRefOrAtt, details.MaxElementStatus);
                details.FormattedAvgRefOrAtt = double.IsInfinity(details.AvgRefOrAtt) ? "---" : OtdrFormatter.CurrentFormatter.FormatReflectance(details.AvgRefOrAtt, details.MinElementStatus);
            }
            else
            {
                details.FormattedMinReflOrAtt = double.IsInfinity(details.MinRefOrAtt) ? "---" : string.Format("{0:F3}", details.MinRefOrAtt);
                details.FormattedMaxRefOrAtt = double.IsInfinity(details.MaxRefOrAtt) ? "---" : string.Format("{0:F3}", details.MaxRefOrAtt);
                details.FormattedAvgRefOrAtt = double.IsInfinity(details.AvgRefOrAtt) ? "---" : string.Format("{0:F3}", details.AvgRefOrAtt);
            }

        }

        /// <summary>
        /// Parses loss or reflectance text that may carry a marker. "AB" or "BA" is removed and the
        /// rest parsed, so "-45.2AB" gives -45.2. A "&gt;" is removed and marks the value as
        /// saturated, so "&gt;-14.0" gives -14.0 with the flag set. Plain text that does not parse
        /// gives NaN, for example "---".
        /// </summary>
        private double GetReflectance(string reflectance, out bool isReflectanceSaturated)
        {
            double reflValue = double.NaN;
            isReflectanceSaturated = false;
            if (reflectance.Contains("AB"))
            {
                reflValue = Convert.ToDouble(reflectance.Replace("AB", ""));
            }
            else if (reflectance.Contains("BA"))
            {
                reflValue = Convert.ToDouble(reflectance.Replace("BA", ""));
            }
            else if (reflectance.Contains(">"))
            {
                reflValue = Convert.ToDouble(reflectance.Replace(">", ""));
                isReflectanceSaturated = true;
            }
            else
            {
                if (double.TryParse(reflectance, out double result))
                {
                    reflValue = result;
                }
            }

            return reflValue;
        }
    }
}
