/*
 * Fills one DataRow of the browser's table dbECTable with results read from a MeasurementFile for
 * OTDR, CD, PMD, OPM and FIP measurements, and manages the table columns and column-state entries
 * for the CD, PMD, OPM and FIP kinds. For those four kinds, an Add method adds any missing string
 * columns, a Design method passes column names to SetDesignForColumns, a Fill method writes values
 * only into columns that exist, and a state method resets the matching collection in the
 * ColumnsState singleton to the columns present. OTDR values are appended to the cell text with
 * "|" separators, so one row can hold several results. CD, PMD, OPM and FIP values overwrite the
 * cell, so the last item written wins. Numbers pass through GetDoubleFormatValue and are printed
 * in fixed-point form, with decimal places taken from ipcs or from the constants at the end.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Ionic.Zip;
using Ralsanex.FastReporter.Common.Objects;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.MultiRow;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.Classes.NonUI;
using Ralsanex.Kernos;
using Newtonsoft.Json;
using OTDRBE;
using System;
using System.Data;
using System.Linq;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;
using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.FastReporter.ElvoNix
{
    public partial class ElvoNixBrowser : UserControl
    {
        /// <summary>
        /// Fills the OTDR columns in three stages: the pass/fail status, then span loss, length and
        /// ORL for each result, then min/max figures over all events. Every write goes through
        /// UpdateField, so each value is appended to any text already in the cell.
        /// </summary>
        private void FillOtdrSpecficData(MeasurementFile measureFile, DataRow dr)
        {
            // Only the first entry of otdr_global_status is used; any further entries are ignored.
            if (measureFile.otdr_global_status != null && measureFile.otdr_global_status.Count > 0)
            {
                if (dbECTable.Columns.Contains("P/F"))
                {
                    UpdateField(dr, "P/F", measureFile.otdr_global_status[0].GLOBAL_STATUS);
                }
                // UpdateGlobalStatusField reads the P/F cell, so it must run after the P/F write
                // above for the new status to be counted.
                if (dbECTable.Columns.Contains("Global Pass/Fail Status"))
                {
                    UpdateGlobalStatusField(dr);
                }                
            }

            if (measureFile.otdr_results != null)
            {
                // Each result appends its own values, so two results give cells such as
                // "0.52|0.61".
                foreach (OtdrResults item in measureFile.otdr_results)
                {
                    if (dbECTable.Columns.Contains("Span Loss"))
                    {
                        double spanLossVal = GetDoubleFormatValue(item.SPAN_LOSS);
                        // The precision setting builds the format string, e.g. LossPrecisionValue
                        // 2 gives "F2", which prints 0.5 as "0.50".
                        UpdateField(dr, "Span Loss", spanLossVal.ToString("F"+ipcs.LossPrecisionValue.ToString()));
                    }
                    // UpdateSpanLength checks for its own column, so it is called unconditionally
                    // here.
                    UpdateSpanLength(dr, item);
                    if (dbECTable.Columns.Contains("Span ORL"))
                    {
                        double spanOrlVal = GetDoubleFormatValue(item.SPAN_ORL);
                        UpdateField(dr, "Span ORL", spanOrlVal.ToString("F"+ipcs.OrlPrecisionValue.ToString()));
                    }
                }
            }

            if (measureFile.otdr_events != null)
            {
                if (dbECTable.Columns.Contains("EventsCount"))
                {
                    UpdateField(dr, "EventsCount", measureFile.otdr_events.Count.ToString());
                }

                // Every accumulator starts as NaN so that GetMinValue and GetMaxValue take the
                // first value seen as the seed. A group with no matching event keeps NaN, and that
                // value is formatted and written below.
                double spliceLossMin = double.NaN, spliceLossMax = double.NaN, sectionAttMin = double.NaN;
                double sectionAttMax = double.NaN, reflectanceMin = double.NaN, reflectanceMax = double.NaN;
                double connectorLossMin = double.NaN, connectorLossMax = double.NaN;
                double reflectionValue = double.NaN, connectorLossValue = double.NaN, spliceLossValue = double.NaN;
                double attenuationValue = double.NaN;

                foreach (OtdrEvent item in measureFile.otdr_events)
                {
                    // The reflection value is read for every event but is used only in the
                    // reflective branch that follows.
                    reflectionValue = GetDoubleFormatValue(item.REFLECTION);
                    
                    // The reflectance group includes "Launch Level" but not "Reflective Event" or
                    // "Reflective (Possible Echo) Event", while the connector-loss group below
                    // uses a different list. The two lists are kept separately.
                    if (item.EVENT_TYPE == "Launch Level"
                        || item.EVENT_TYPE == "Reflective"
                        || item.EVENT_TYPE == "Reflective (Possible Echo)"
                        || item.EVENT_TYPE == "Merged Reflective Event")
                    {
                        // The max column name here must be spelled exactly as in the write after
                        // the loop, so the check and the write stay consistent.
                        if (dbECTable.Columns.Contains("EventReflectanceMin") || dbECTable.Columns.Contains("EventReflectancelMax"))
                        {
                            reflectanceMin = GetMinValue(reflectanceMin, reflectionValue);
                            reflectanceMax = GetMaxValue(reflectanceMax, reflectionValue);
                        }
                    }
                    else if (item.EVENT_TYPE == "Section")
                    {
                        if (dbECTable.Columns.Contains("EventSectionAttenuationMin") || dbECTable.Columns.Contains("EventSectionAttenuationMax"))
                        {
                            attenuationValue = GetDoubleFormatValue(item.ATTENUATION);
                            sectionAttMin = GetMinValue(sectionAttMin, attenuationValue);
                            sectionAttMax = GetMaxValue(sectionAttMax, attenuationValue);
                        }
                    }
                    else if (item.EVENT_TYPE == "Non-Reflective"
                        || item.EVENT_TYPE == "Merged Non-Reflective"
                        || item.EVENT_TYPE == "Positive"
                        || item.EVENT_TYPE == "Merged Events"
                        || item.EVENT_TYPE == "Non-Reflective Event"
                        || item.EVENT_TYPE == "Merged Non-Reflective Event"
                        || item.EVENT_TYPE == "Positive Event")
                    {
                        if (dbECTable.Columns.Contains("EventSpliceLossMin") || dbECTable.Columns.Contains("EventSpliceLossMax"))
                        {
                            spliceLossValue = GetDoubleFormatValue(item.LOSS);
                            spliceLossMin = GetMinValue(spliceLossMin, spliceLossValue);
                            spliceLossMax = GetMaxValue(spliceLossMax, spliceLossValue);
                        }
                    }
                    // This is a separate if, not part of the else-if chain, so a reflective event
                    // can update both reflectance and connector loss. This group is not gated by a
                    // column check.
                    if (item.EVENT_TYPE == "Reflective"
                         || item.EVENT_TYPE == "Merged Reflective Event"
                         || item.EVENT_TYPE == "Reflective (Possible Echo)"
                         || item.EVENT_TYPE == "Reflective Event"
                         || item.EVENT_TYPE == "Reflective (Possible Echo) Event")
                    {
                        connectorLossValue = GetDoubleFormatValue(item.LOSS);
                        connectorLossMin = GetMinValue(connectorLossMin, connectorLossValue);
                        connectorLossMax = GetMaxValue(connectorLossMax, connectorLossValue);
                    }
                }

                // The eight aggregates are written once, after the loop, each appended to existing
                // cell text. A group with no events writes the culture's NaN symbol, because
                // NaN.ToString("F…") produces that symbol.
                UpdateField(dr, "EventReflectanceMin", reflectanceMin.ToString("F"+ipcs.ReflectancePrecisionValue.ToString()));
                UpdateField(dr, "EventReflectancelMax", reflectanceMax.ToString("F"+ipcs.ReflectancePrecisionValue.ToString()));
                UpdateField(dr, "EventSectionAttenuationMin", sectionAttMin.ToString("F"+ipcs.AttenuationPrecisionValue.ToString()));
                UpdateField(dr, "EventSectionAttenuationMax", sectionAttMax.ToString("F"+ipcs.AttenuationPrecisionValue.ToString()));
                UpdateField(dr, "EventSpliceLossMin", spliceLossMin.ToString("F"+ipcs.LossPrecisionValue.ToString()));
                UpdateField(dr, "EventSpliceLossMax", spliceLossMax.ToString("F"+ipcs.LossPrecisionValue.ToString()));
                UpdateField(dr, "EventConnectorLossMin", connectorLossMin.ToString("F"+ipcs.LossPrecisionValue.ToString()));
                UpdateField(dr, "EventConnectorLossMax", connectorLossMax.ToString("F"+ipcs.LossPrecisionValue.ToString()));
            }
        }
        /// <summary>
        /// The first value goes into a DBNull cell as it is, and later values are joined with "|".
        /// For example, DBNull, then "0.30", then "0.25" gives "0.30|0.25". An empty-string cell is
        /// not DBNull, so appending "x" to it gives "|x".
        /// </summary>
        private void UpdateField(DataRow dr, string coloumn, string lossvalue)
        {
            if (dr[coloumn] == System.DBNull.Value)
            {
                dr[coloumn] = lossvalue;
            }
            else
            {
                dr[coloumn] = dr[coloumn]?.ToString() + "|" + lossvalue;
            }
        }
        /// <summary>
        /// Collapses the "|"-joined P/F text into a single status written to "Global Pass/Fail
        /// Status". If P/F is DBNull, an empty string is written. A P/F value without "|" is copied
        /// unchanged.
        /// </summary>
        private void UpdateGlobalStatusField(DataRow dr)
        {
            string updated_status = string.Empty;

            if (dr["P/F"] != System.DBNull.Value)
            {
                string globalStatus = dr["P/F"].ToString();

                if (globalStatus.Contains("|"))
                {
                    // Each part must match "Fail", "Pass", "Unknown" or "Warning" exactly, case
                    // included. Any other text is ignored when counting.
                    string[] values = globalStatus.Split("|".ToCharArray());

                    if (values.Length > 0)
                    {
                        int fail = 0, pass = 0, warning = 0, unknown = 0;

                        foreach (string value in values)
                        {
                            if (value.Equals("Fail"))
                            {
                                fail += 1;
                                // Fail outranks every other status, so the loop stops at the first
                                // Fail; the counts for later parts are then not needed.
                                break;
                            }
                            else if (value.Equals("Pass"))
                            {
                                pass += 1;
                            }
                            else if (value.Equals("Unknown"))
                            {
                                unknown += 1;
                            }
                            else if (value.Equals("Warning"))
                            {
                                warning += 1;
                            }
                        }

                        // The order of precedence is Fail, then Warning, then Pass, then Unknown.
                        // For example, "Pass|Warning" gives Warning and "Unknown|Foo" gives
                        // Unknown.
                        if (fail > 0)
                        {
                            updated_status = "Fail";
                        }
                        else if (warning > 0)
                        {
                            updated_status = "Warning";
                        }
                        else if (pass == values.Length || pass > 0)
                        {
                            updated_status = "Pass";
                        }
                        else
                        {
                            updated_status = "Unknown";
                        }
                    }
                }
                else
                {
                    updated_status = globalStatus;
                }
            }

            // The cell is always overwritten, unlike the appending done by UpdateField.
            dr["Global Pass/Fail Status"] = updated_status;
        }
        /// <summary>
        /// Appends the span length to the "Span Length" cell after converting it from metres to the
        /// distance unit set in the application settings. The setting is read from the service on
        /// every call, so a changed unit applies to the next row filled.
        /// </summary>
        private void UpdateSpanLength(DataRow dr, OtdrResults item)
        {
            if (dbECTable.Columns.Contains("Span Length"))
            {
                IReportSettings reportSettings = (IReportSettings)ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();
                Unit unit = reportSettings.DistanceUnit;
                double spanLengthVal = double.NaN;

                spanLengthVal = GetDoubleFormatValue(item.SPAN_LENGTH);
                // GetDoubleFormatValue's result is treated as metres; the conversion target is the
                // configured unit.
                spanLengthVal = Convert.ToUnit(spanLengthVal, DistanceConstants.METRES, unit);
                UpdateField(dr, "Span Length", spanLengthVal.ToString("F"+ipcs.DistanceAndLengthPrecisionValue.ToString()));
            }
        }
        /// <summary>
        /// The names passed here must match those added in AddCDColumnsToDataSource.
        /// </summary>
        private void DesignDataGridForCDColumns()
        {
            SetDesignForColumns("Dispersion @ 1550");
            SetDesignForColumns("Slope @ 1550");
            SetDesignForColumns("Coefficient @ 1550");
            SetDesignForColumns("Maximum dispersion");
            SetDesignForColumns("Lambda Zero");
            SetDesignForColumns("Lambda Zero Slope");
        }
        /// <summary>
        /// Each column is added only if missing, so repeated calls do not try to add a duplicate
        /// name, which DataColumnCollection rejects. All CD columns hold strings because the fill
        /// methods store formatted text.
        /// </summary>
        private void AddCDColumnsToDataSource()
        {
            if (!dbECTable.Columns.Contains("Dispersion @ 1550"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Dispersion @ 1550", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Slope @ 1550"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Slope @ 1550", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Coefficient @ 1550"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Coefficient @ 1550", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Maximum dispersion"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Maximum dispersion", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Lambda Zero"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Lambda Zero", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Lambda Zero Slope"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Lambda Zero Slope", typeof(string)));
            }
        }
        /// <summary>
        /// Values are assigned directly, not appended, so with several cd_results the last one
        /// wins. Dispersion-type values use 3 decimals and slopes use 6; for example, 17.12345
        /// becomes "17.123".
        /// </summary>
        private void FillCDSpecficData(MeasurementFile measureFile, DataRow dr)
        {
            if (measureFile.cd_results != null)
            {
                foreach (CdResult item in measureFile.cd_results)
                {
                    double value;

                    if (dbECTable.Columns.Contains("Dispersion @ 1550"))
                    {
                        value = GetDoubleFormatValue(item.DISPERSION_1550);
                        dr["Dispersion @ 1550"] = value.ToString("F" + CD_VALUE_PRECISION.ToString());
                    }
                    if (dbECTable.Columns.Contains("Slope @ 1550"))
                    {
                        value = GetDoubleFormatValue(item.SLOPE_1550);
                        dr["Slope @ 1550"] = value.ToString("F" + CD_SLOPE_PRECISION.ToString());
                    }                    
                    if (dbECTable.Columns.Contains("Coefficient @ 1550"))
                    {
                        value = GetDoubleFormatValue(item.COEFF_1550);
                        dr["Coefficient @ 1550"] = value.ToString("F" + CD_VALUE_PRECISION.ToString());
                    }                    
                    if (dbECTable.Columns.Contains("Maximum dispersion"))
                    {
                        value = GetDoubleFormatValue(item.MAXIMUM_DISPERSION);
                        dr["Maximum dispersion"] = value.ToString("F" + CD_VALUE_PRECISION.ToString());
                    }
                    if (dbECTable.Columns.Contains("Lambda Zero"))
                    {
                        value = GetDoubleFormatValue(item.LAMBDA_ZERO);
                        dr["Lambda Zero"] = value.ToString("F" + CD_VALUE_PRECISION.ToString());
                    }                   
                    if (dbECTable.Columns.Contains("Lambda Zero Slope"))
                    {
                        value = GetDoubleFormatValue(item.LAMBDA_ZERO_SLOPE);
                        dr["Lambda Zero Slope"] = value.ToString("F" + CD_SLOPE_PRECISION.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the CD entries of the shared ColumnsState singleton from the columns the table
        /// has now, each marked true. Clearing first drops names from an earlier table and avoids
        /// adding a key twice.
        /// </summary>
        private void FillStateColumnDictionaryForCD()
        {
            ColumnsState state = ColumnsState.GetInstance();

            state.CDColumns.Clear();
            if (dbECTable.Columns.Contains("Dispersion @ 1550"))
            {
                state.CDColumns.Add("Dispersion @ 1550", true);
            }
            if (dbECTable.Columns.Contains("Slope @ 1550"))
            {
                state.CDColumns.Add("Slope @ 1550", true);
            }
            if (dbECTable.Columns.Contains("Coefficient @ 1550"))
            {
                state.CDColumns.Add("Coefficient @ 1550", true);
            }
            if (dbECTable.Columns.Contains("Maximum dispersion"))
            {
                state.CDColumns.Add("Maximum dispersion", true);
            }
            if (dbECTable.Columns.Contains("Lambda Zero"))
            {
                state.CDColumns.Add("Lambda Zero", true);
            }
            if (dbECTable.Columns.Contains("Lambda Zero Slope"))
            {
                state.CDColumns.Add("Lambda Zero Slope", true);
            }
        }
        /// <summary>
        /// Applies the grid design to the two PMD columns.
        /// </summary>
        private void DesignDataGridForPmdColumns()
        {
            SetDesignForColumns("PMD");
            SetDesignForColumns("PMD coefficient");
        }
        /// <summary>
        /// Adds missing PMD string columns, skipping any that already exist.
        /// </summary>
        private void AddPmdColumnsToDataSource()
        {
            if(!dbECTable.Columns.Contains("PMD"))
            {
                dbECTable.Columns.Add(GetECDataColumns("PMD", typeof(string)));
            }
            if(!dbECTable.Columns.Contains("PMD coefficient"))
            {
                dbECTable.Columns.Add(GetECDataColumns("PMD coefficient", typeof(string)));
            }
        }
        /// <summary>
        /// Both PMD values use 4 decimals (PMD_VALUE_PRECISION), and the last item in pmd_results
        /// wins.
        /// </summary>
        private void FillPmdSpecficData(MeasurementFile measureFile, DataRow dr)
        {
            if (measureFile.pmd_results != null)
            {
                foreach (PmdResult item in measureFile.pmd_results)
                {
                    double value;

                    if (dbECTable.Columns.Contains("PMD"))
                    {
                        value = GetDoubleFormatValue(item.PMD);
                        dr["PMD"] = value.ToString("F" + PMD_VALUE_PRECISION.ToString());
                    }
                    if (dbECTable.Columns.Contains("PMD coefficient"))
                    {
                        value = GetDoubleFormatValue(item.PMD_COEFFICIENT);
                        dr["PMD coefficient"] = value.ToString("F" + PMD_VALUE_PRECISION.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Resets the PMD entries in ColumnsState to the PMD columns present, each marked true.
        /// </summary>
        private void FillStateColumnDictionaryForPmd()
        {
            ColumnsState state = ColumnsState.GetInstance();

            state.PmdColumns.Clear();
            if (dbECTable.Columns.Contains("PMD"))
            {
                state.PmdColumns.Add("PMD", true);
            }
            if (dbECTable.Columns.Contains("PMD coefficient"))
            {
                state.PmdColumns.Add("PMD coefficient", true);
            }
        }
        /// <summary>
        /// Only "Power" gets the grid design here; "Wavelength" is added as a column but is not
        /// passed to SetDesignForColumns.
        /// </summary>
        private void DesignDataGridForOpmColumns()
        {
            SetDesignForColumns("Power");
        }
        /// <summary>
        /// Adds missing Wavelength and Power columns as strings.
        /// </summary>
        private void AddOpmColumnsToDataSource()
        {
            if (!dbECTable.Columns.Contains("Wavelength"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Wavelength", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Power"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Power", typeof(string)));
            }
        }
        /// <summary>
        /// Power is parsed and printed with 3 decimals, while Wavelength is copied as given,
        /// without parsing or formatting. The last item in opm_results wins.
        /// </summary>
        private void FillOpmSpecficData(MeasurementFile measureFile, DataRow dr)
        {
            if (measureFile.opm_results != null)
            {
                foreach (OpmResult item in measureFile.opm_results)
                {
                    if (dbECTable.Columns.Contains("Power"))
                    {
                        double value = GetDoubleFormatValue(item.POWER);
                        dr["Power"] = value.ToString("F" + OPM_POWER_PRECISION.ToString());
                    }
                    if (dbECTable.Columns.Contains("Wavelength"))
                    {
                        dr["Wavelength"] = item.WAVELENGTH;
                    }
                }
            }
        }
        /// <summary>
        /// Resets the OPM entries in ColumnsState to the Wavelength and Power columns present.
        /// </summary>
        private void FillStateColumnDictionaryForOpm()
        {
            ColumnsState state = ColumnsState.GetInstance();

            state.OpmColumns.Clear();
            if (dbECTable.Columns.Contains("Wavelength"))
            {
                state.OpmColumns.Add("Wavelength", true);
            }
            if (dbECTable.Columns.Contains("Power"))
            {
                state.OpmColumns.Add("Power", true);
            }
        }
        /// <summary>
        /// Styles the "Global Pass/Fail Status" column, which AddFipColumnsToDataSource does not
        /// add; that method adds only P/F.
        /// </summary>
        private void DesignDataGridForFipColumns()
        {
            SetDesignForColumns("Global Pass/Fail Status");
        }
        /// <summary>
        /// Adds the P/F column only when it is missing.
        /// </summary>
        private void AddFipColumnsToDataSource()
        {
            if (!dbECTable.Columns.Contains("P/F"))
            {
                dbECTable.Columns.Add(GetECDataColumns("P/F", typeof(string)));
            }
        }
        /// <summary>
        /// The same global_status text is written to both status columns, overwriting rather than
        /// appending as the OTDR path does.
        /// </summary>
        private void FillFipSpecificData(MeasurementFile measureFile, DataRow dr)
        {
            if (measureFile.global_status != null)
            {
                if (dbECTable.Columns.Contains("Global Pass/Fail Status"))
                {
                    dr["Global Pass/Fail Status"] = measureFile.global_status;
                }
                if (dbECTable.Columns.Contains("P/F"))
                {
                    dr["P/F"] = measureFile.global_status;
                }
            }
        }
        /// <summary>
        /// Resets the FIP entries in ColumnsState, listing P/F only when the table has it.
        /// </summary>
        private void FillStateColumnDictionaryForFip()
        {
            ColumnsState state = ColumnsState.GetInstance();

            state.FipColumns.Clear();
            if (dbECTable.Columns.Contains("P/F"))
            {
                state.FipColumns.Add("P/F", true);
            }
        }
        /// <summary>
        /// A NaN running maximum is replaced by the new value. Because comparisons with NaN are
        /// false, a NaN input leaves a real maximum unchanged. For example, (NaN, 0.3) gives 0.3,
        /// (0.3, 0.5) gives 0.5, and (0.5, NaN) gives 0.5.
        /// </summary>
        private static double GetMaxValue(double maxValue, double parameterValue)
        {
            if (double.IsNaN(maxValue))
            {
                maxValue = parameterValue;
            }

            if (maxValue < parameterValue)
            {
                maxValue = parameterValue;
            }

            return maxValue;
        }
        /// <summary>
        /// This mirrors GetMaxValue: a NaN seed takes the new value, and a NaN input never replaces
        /// a real minimum. For example, (NaN, 0.4) gives 0.4 and (0.4, 0.2) gives 0.2.
        /// </summary>
        private static double GetMinValue(double minValue, double parameterValue)
        {
            if (double.IsNaN(minValue))
            {
                minValue = parameterValue;
            }

            if (minValue > parameterValue)
            {
                minValue = parameterValue;
            }

            return minValue;
        }
        /// <summary>
        /// Builds a menu item with the given caption, name and check state. Every item created here
        /// shares the objnewToolStrpItem_Click handler, which can tell items apart by their Name.
        /// </summary>
        private ToolStripMenuItem CreateToolStripItem(string strToolStripCaption, string strToolStripName, bool isChecked)
        {
            ToolStripMenuItem toolStripItem = new ToolStripMenuItem(strToolStripCaption)
            {
                Name = strToolStripName,
                Checked = isChecked
            };
            toolStripItem.Click += new EventHandler(objnewToolStrpItem_Click);
            return toolStripItem;
        }
        /// <summary>
        /// These are fixed decimal places used to build "F" format strings: 3 for CD values and OPM
        /// power, 4 for PMD, and 6 for CD slopes.
        /// </summary>
        private const int CD_VALUE_PRECISION = 3;
        private const int PMD_VALUE_PRECISION = 4;
        private const int CD_SLOPE_PRECISION = 6;
        private const int OPM_POWER_PRECISION = 3;
    }
}
