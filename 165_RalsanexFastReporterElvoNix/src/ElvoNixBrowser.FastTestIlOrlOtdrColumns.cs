/*
 * Adds and fills the fast-test, IL, ORL and OTDR result columns of the browser's data table
 * dbECTable, and styles the matching columns of grdElvoNixTable. For each test type, an
 * Add…ColumnsToDataSource method creates any missing string columns, and a Fill…SpecficData method
 * writes one MeasurementFile's results into one DataRow. The Fill methods keep one result per
 * wavelength and join the values with "|", so the nth entry of every column belongs to the same
 * wavelength. Each Fill method checks that a column exists before writing to it, so a cell is only
 * set when the matching Add method has already run. FillStateColumnDictionaryForOtdr records which
 * OTDR columns are present in the shared ColumnsState instance, and a precision-change handler
 * refills the OTDR data of every row and then commits the table.
 */
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// Browser for ElvoNix.
    /// </summary>
    public partial class ElvoNixBrowser : UserControl
    {
        #region Fast-test Methods

        /// <summary>
        /// Adds the seven fast-test columns, all typed as string, and skips any that already exist.
        /// This makes repeated calls harmless and lets the Wavelength column be shared with the
        /// other test types. The columns hold string text because the fill step stores
        /// preformatted, "|"-joined values rather than numbers.
        /// </summary>
        private void AddFastTestColumnsToDataSource()
        {
            // DataColumnCollection.Add throws DuplicateNameException for a name that is already
            // present, so each Add is guarded by Contains.
            if (!dbECTable.Columns.Contains("Wavelength"))
                dbECTable.Columns.Add(this.GetECDataColumns("Wavelength", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("LossAToB"))
                dbECTable.Columns.Add(this.GetECDataColumns("LossAToB", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("LossBToA"))
                dbECTable.Columns.Add(this.GetECDataColumns("LossBToA", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("LossAverage"))
                dbECTable.Columns.Add(this.GetECDataColumns("LossAverage", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("ORLA"))
                dbECTable.Columns.Add(this.GetECDataColumns("ORLA", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("ORLB"))
                dbECTable.Columns.Add(this.GetECDataColumns("ORLB", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("Length"))
                dbECTable.Columns.Add(this.GetECDataColumns("Length", Type.GetType("System.String")));
        }

        /// <summary>
        /// Groups measureFile.fastest_results by wavelength text, formats each measured value, and
        /// writes one "|"-joined string per column into dr. When the result list is null or empty,
        /// dr is left exactly as it was and nothing is cleared.
        /// </summary>
        private void FillFastTestSpecficData(MeasurementFile measureFile, DataRow dr)
        {
            // Maps each wavelength string to its column-name → formatted-value map. This keeps one
            // set of values per distinct wavelength.
            Dictionary<string, Dictionary<string, string>> wavelengthVsValuesDic = new Dictionary<string, Dictionary<string, string>>();
            if (measureFile.fastest_results != null && measureFile.fastest_results.Count > 0)
            {
                foreach (FastestResult result in measureFile.fastest_results)
                {
                    // Results whose wavelength is null or empty are skipped completely, so they
                    // contribute to none of the seven columns.
                    if (!string.IsNullOrEmpty(result.WAVELENGTH))
                    {
                        // A repeated wavelength reaches this branch. The else branch always stores
                        // all six keys, so each of these ContainsKey checks is already true and
                        // nothing is added. The first result for a wavelength wins: a second 1550
                        // entry with LOSS_AB 0.50, after a first with 0.30, leaves "0.30".
                        if (wavelengthVsValuesDic.ContainsKey(result.WAVELENGTH))
                        {
                            if (!wavelengthVsValuesDic[result.WAVELENGTH].ContainsKey("LossAToB"))
                                wavelengthVsValuesDic[result.WAVELENGTH].Add("LossAToB", this.GetDoubleFormatValue(result.LOSS_AB).ToString("F" + (2).ToString()));
                            if (!wavelengthVsValuesDic[result.WAVELENGTH].ContainsKey("LossBToA"))
                                wavelengthVsValuesDic[result.WAVELENGTH].Add("LossBToA", this.GetDoubleFormatValue(result.LOSS_BA).ToString("F" + (2).ToString()));
                            if (!wavelengthVsValuesDic[result.WAVELENGTH].ContainsKey("LossAverage"))
                                wavelengthVsValuesDic[result.WAVELENGTH].Add("LossAverage", this.GetDoubleFormatValue(result.AVERAGE_LOSS).ToString("F" + (2).ToString()));
                            if (!wavelengthVsValuesDic[result.WAVELENGTH].ContainsKey("ORLA"))
                                wavelengthVsValuesDic[result.WAVELENGTH].Add("ORLA", this.GetDoubleFormatValue(result.ORL_A).ToString("F" + (2).ToString()));
                            if (!wavelengthVsValuesDic[result.WAVELENGTH].ContainsKey("ORLB"))
                                wavelengthVsValuesDic[result.WAVELENGTH].Add("ORLB", this.GetDoubleFormatValue(result.ORL_B).ToString("F" + (2).ToString()));
                            // Length is formatted with four decimals, while every other value uses
                            // two.
                            if (!wavelengthVsValuesDic[result.WAVELENGTH].ContainsKey("Length"))
                                wavelengthVsValuesDic[result.WAVELENGTH].Add("Length", this.GetDoubleFormatValue(result.LENGTH).ToString("F" + (4).ToString()));
                        }
                        else
                        {
                            // The first result for a wavelength stores all six keys, and the
                            // joining loop below depends on that. GetDoubleFormatValue's result is
                            // formatted with "F2" or "F4", so 0.347 becomes "0.35" and a LENGTH of
                            // 1.23456 becomes "1.2346".
                            Dictionary<string, string> sideParmas = new Dictionary<string, string>();
                            sideParmas.Add("LossAToB", this.GetDoubleFormatValue(result.LOSS_AB).ToString("F" + (2).ToString()));
                            sideParmas.Add("LossBToA", this.GetDoubleFormatValue(result.LOSS_BA).ToString("F" + (2).ToString()));
                            sideParmas.Add("LossAverage", this.GetDoubleFormatValue(result.AVERAGE_LOSS).ToString("F" + (2).ToString()));
                            sideParmas.Add("ORLA", this.GetDoubleFormatValue(result.ORL_A).ToString("F" + (2).ToString()));
                            sideParmas.Add("ORLB", this.GetDoubleFormatValue(result.ORL_B).ToString("F" + (2).ToString()));
                            sideParmas.Add("Length", this.GetDoubleFormatValue(result.LENGTH).ToString("F" + (4).ToString()));
                            wavelengthVsValuesDic.Add(result.WAVELENGTH, sideParmas);
                        }
                    }
                }

                // Each accumulator collects one column's values across all wavelengths. An empty
                // string marks that no item has been added yet.
                string wavelengths = string.Empty;
                string lossAToBs = string.Empty;
                string lossBToAs = string.Empty;
                string lossAverages = string.Empty;
                string orlAs = string.Empty;
                string orlBs = string.Empty;
                string lengths = string.Empty;

                // All seven strings are built in the same pass over the dictionary, so their
                // entries share one order. For example, 1310 (loss 0.35) then 1550 (loss 0.20)
                // gives Wavelength "1310|1550" and LossAToB "0.35|0.20".
                foreach (KeyValuePair<string, Dictionary<string, string>> item in wavelengthVsValuesDic)
                {
                    // Testing for an empty accumulator works as a "first item" check only because
                    // wavelength keys are never empty and formatted numbers are never empty
                    // strings.
                    if (string.IsNullOrEmpty(wavelengths))
                        wavelengths = item.Key;
                    else
                        wavelengths = wavelengths + "|" + item.Key;

                    if (string.IsNullOrEmpty(lossAToBs))
                        lossAToBs = item.Value["LossAToB"];
                    else
                        lossAToBs = lossAToBs + "|" + item.Value["LossAToB"];

                    if (string.IsNullOrEmpty(lossBToAs))
                        lossBToAs = item.Value["LossBToA"];
                    else
                        lossBToAs = lossBToAs + "|" + item.Value["LossBToA"];

                    if (string.IsNullOrEmpty(lossAverages))
                        lossAverages = item.Value["LossAverage"];
                    else
                        lossAverages = lossAverages + "|" + item.Value["LossAverage"];

                    if (string.IsNullOrEmpty(orlAs))
                        orlAs = item.Value["ORLA"];
                    else
                        orlAs = orlAs + "|" + item.Value["ORLA"];

                    if (string.IsNullOrEmpty(orlBs))
                        orlBs = item.Value["ORLB"];
                    else
                        orlBs = orlBs + "|" + item.Value["ORLB"];

                    if (string.IsNullOrEmpty(lengths))
                        lengths = item.Value["Length"];
                    else
                        lengths = lengths + "|" + item.Value["Length"];
                }

                // Writing through the DataRow indexer with a column name the table lacks throws
                // ArgumentException, hence the Contains guard. When every result had an empty
                // wavelength, these writes store empty strings.
                if (dbECTable.Columns.Contains("Wavelength"))
                    dr["Wavelength"] = wavelengths;

                if (dbECTable.Columns.Contains("LossAToB"))
                    dr["LossAToB"] = lossAToBs;

                if (dbECTable.Columns.Contains("LossBToA"))
                    dr["LossBToA"] = lossBToAs;

                if (dbECTable.Columns.Contains("LossAverage"))
                    dr["LossAverage"] = lossAverages;

                if (dbECTable.Columns.Contains("ORLA"))
                    dr["ORLA"] = orlAs;

                if (dbECTable.Columns.Contains("ORLB"))
                    dr["ORLB"] = orlBs;

                if (dbECTable.Columns.Contains("Length"))
                    dr["Length"] = lengths;
            }
        }
        #endregion

        #region IL Methods

        /// <summary>
        /// Only the Loss column gets IL-specific grid styling, applied through SetDesignForColumns.
        /// P/F and Wavelength are not styled here.
        /// </summary>
        private void DesignDataGridForIlColumns()
        {
            this.SetDesignForColumns("Loss");
        }

        /// <summary>
        /// Adds the three IL columns when they are missing. P/F and Wavelength use the same names
        /// as in the ORL and OTDR methods, so whichever Add method runs first creates them and the
        /// others skip them.
        /// </summary>
        private void AddIlColumnsToDataSource()
        {
            if (!dbECTable.Columns.Contains("P/F"))
                dbECTable.Columns.Add(this.GetECDataColumns("P/F", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("Wavelength"))
                dbECTable.Columns.Add(this.GetECDataColumns("Wavelength", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("Loss"))
                dbECTable.Columns.Add(this.GetECDataColumns("Loss", Type.GetType("System.String")));
        }

        /// <summary>
        /// Writes the IL pass/fail status and the per-wavelength losses of one measurement file
        /// into dr. The status part and the results part are independent, so either can be filled
        /// without the other.
        /// </summary>
        private void FillIlSpecficData(MeasurementFile measureFile, DataRow dr)
        {
            // Only the first il_global_status entry is read. Any further entries are ignored.
            if (measureFile.il_global_status != null && measureFile.il_global_status.Count > 0)
            {
                if (dbECTable.Columns.Contains("P/F"))
                    this.UpdateField(dr, "P/F", measureFile.il_global_status[0].GLOBAL_STATUS);
                // No method here adds "Global Pass/Fail Status", so UpdateGlobalStatusField runs
                // only when that column was created elsewhere. In this call it runs after P/F has
                // been written.
                if (dbECTable.Columns.Contains("Global Pass/Fail Status"))
                    this.UpdateGlobalStatusField(dr);
            }

            // Same per-wavelength grouping as the fast-test fill, with Loss as the only value kept
            // for each wavelength.
            Dictionary<string, Dictionary<string, string>> wavelengthVsValuesDic = new Dictionary<string, Dictionary<string, string>>();

            if (measureFile.il_results != null && measureFile.il_results.Count > 0)
            {
                foreach (IlResult result in measureFile.il_results)
                {
                    if (!string.IsNullOrEmpty(result.WAVELENGTH))
                    {
                        // The first IL result for a wavelength fixes its Loss, and later
                        // duplicates are ignored because the key is always present.
                        if (wavelengthVsValuesDic.ContainsKey(result.WAVELENGTH))
                        {
                            if (!wavelengthVsValuesDic[result.WAVELENGTH].ContainsKey("Loss"))
                                wavelengthVsValuesDic[result.WAVELENGTH].Add("Loss", this.GetDoubleFormatValue(result.IL).ToString("F" + (2).ToString()));
                        }
                        else
                        {
                            Dictionary<string, string> sideParmas = new Dictionary<string, string>();
                            // IL is formatted to two decimals, so 1.005 would print with two
                            // fractional digits.
                            sideParmas.Add("Loss", this.GetDoubleFormatValue(result.IL).ToString("F" + (2).ToString()));
                            wavelengthVsValuesDic.Add(result.WAVELENGTH, sideParmas);
                        }
                    }
                }

                string wavelengths = string.Empty;
                string losss = string.Empty;

                // Wavelengths and losses are joined in the same pass, so "1310|1550" pairs with,
                // for example, "0.42|0.31".
                foreach (KeyValuePair<string, Dictionary<string, string>> item in wavelengthVsValuesDic)
                {
                    if (string.IsNullOrEmpty(wavelengths))
                        wavelengths = item.Key;
                    else
                        wavelengths = wavelengths + "|" + item.Key;

                    if (string.IsNullOrEmpty(losss))
                        losss = item.Value["Loss"];
                    else
                        losss = losss + "|" + item.Value["Loss"];
                }

                // When every IL result lacked a wavelength, both cells receive empty strings
                // rather than being left unchanged.
                if (dbECTable.Columns.Contains("Wavelength"))
                    dr["Wavelength"] = wavelengths;

                if (dbECTable.Columns.Contains("Loss"))
                    dr["Loss"] = losss;
            }
        }
        #endregion

        #region ORL Methods

        /// <summary>
        /// Only the ORL value column gets ORL-specific styling through SetDesignForColumns.
        /// </summary>
        private void DesignDataGridForOrlColumns()
        {
            this.SetDesignForColumns("ORL");
        }

        /// <summary>
        /// Adds the three ORL columns when they are missing, sharing P/F and Wavelength with the IL
        /// and OTDR columns.
        /// </summary>
        private void AddOrlColumnsToDataSource()
        {
            if (!dbECTable.Columns.Contains("P/F"))
                dbECTable.Columns.Add(this.GetECDataColumns("P/F", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("Wavelength"))
                dbECTable.Columns.Add(this.GetECDataColumns("Wavelength", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("ORL"))
                dbECTable.Columns.Add(this.GetECDataColumns("ORL", Type.GetType("System.String")));
        }

        /// <summary>
        /// Mirrors FillIlSpecficData but reads orl_global_status and orl_results and writes the ORL
        /// column.
        /// </summary>
        private void FillOrlSpecficData(MeasurementFile measureFile, DataRow dr)
        {
            // As with IL, only element 0 of the status list sets P/F, and this block runs even
            // when there are no ORL results.
            if (measureFile.orl_global_status != null && measureFile.orl_global_status.Count > 0)
            {
                if (dbECTable.Columns.Contains("P/F"))
                    this.UpdateField(dr, "P/F", measureFile.orl_global_status[0].GLOBAL_STATUS);
                if (dbECTable.Columns.Contains("Global Pass/Fail Status"))
                    this.UpdateGlobalStatusField(dr);
            }

            // Maps each wavelength to its single formatted ORL value.
            Dictionary<string, Dictionary<string, string>> wavelengthVsValuesDic = new Dictionary<string, Dictionary<string, string>>();

            if (measureFile.orl_results != null && measureFile.orl_results.Count > 0)
            {
                foreach (OrlResult result in measureFile.orl_results)
                {
                    if (!string.IsNullOrEmpty(result.WAVELENGTH))
                    {
                        // The first ORL result for a wavelength wins, and later ones with the same
                        // wavelength add nothing.
                        if (wavelengthVsValuesDic.ContainsKey(result.WAVELENGTH))
                        {
                            if (!wavelengthVsValuesDic[result.WAVELENGTH].ContainsKey("ORL"))
                                wavelengthVsValuesDic[result.WAVELENGTH].Add("ORL", this.GetDoubleFormatValue(result.ORL).ToString("F" + (2).ToString()));
                        }
                        else
                        {
                            Dictionary<string, string> sideParmas = new Dictionary<string, string>();
                            // ORL values are formatted with "F2", so 45.678 becomes "45.68".
                            sideParmas.Add("ORL", this.GetDoubleFormatValue(result.ORL).ToString("F" + (2).ToString()));
                            wavelengthVsValuesDic.Add(result.WAVELENGTH, sideParmas);
                        }
                    }
                }

                string wavelengths = string.Empty;
                string orls = string.Empty;

                // Builds matching "|"-separated wavelength and ORL strings whose positions
                // correspond.
                foreach (KeyValuePair<string, Dictionary<string, string>> item in wavelengthVsValuesDic)
                {
                    if (string.IsNullOrEmpty(wavelengths))
                        wavelengths = item.Key;
                    else
                        wavelengths = wavelengths + "|" + item.Key;

                    if (string.IsNullOrEmpty(orls))
                        orls = item.Value["ORL"];
                    else
                        orls = orls + "|" + item.Value["ORL"];
                }

                // Columns that are absent are skipped, because writing them would throw.
                if (dbECTable.Columns.Contains("Wavelength"))
                    dr["Wavelength"] = wavelengths;

                if (dbECTable.Columns.Contains("ORL"))
                    dr["ORL"] = orls;
            }
        }
        #endregion

        #region OTDR Methods

        /// <summary>
        /// Styles the OTDR grid columns. Four summary columns go through SetDesignForColumns, and
        /// the eight event min/max columns are set up by hand. Every step is guarded by the grid's
        /// own column list, so columns that are absent in grdElvoNixTable are skipped.
        /// </summary>
        private void DesignDataGridForOtdrColumns()
        {
            // The Min and Max texts are read from resources once and reused as the sub-label of
            // four columns each.
            string minStr = Properties.Resources.Min;
            string maxStr = Properties.Resources.Max;
            this.SetDesignForColumns("Span Loss");
            this.SetDesignForColumns("Span Length");
            this.SetDesignForColumns("Span ORL");
            this.SetDesignForColumns("EventsCount");
            // Each min/max column gets the same treatment: a Min or Max label in grid row 1, no
            // editing, no dragging, a resource caption, and a display width of 90.
            if (grdElvoNixTable.Cols.Contains("EventSpliceLossMin"))
            {
                // The label is written into the cell at row 1 of this column, not into the
                // caption, so the caption and the Min/Max text can differ.
                grdElvoNixTable[1, grdElvoNixTable.Cols["EventSpliceLossMin"].Index] = minStr;
                grdElvoNixTable.Cols["EventSpliceLossMin"].AllowEditing = false;
                grdElvoNixTable.Cols["EventSpliceLossMin"].AllowDragging = false;
                grdElvoNixTable.Cols["EventSpliceLossMin"].Caption = this.GetColStringsFromResourcs("EventSpliceLossMin");
                grdElvoNixTable.Cols["EventSpliceLossMin"].WidthDisplay = 90;
            }
            if (grdElvoNixTable.Cols.Contains("EventSpliceLossMax"))
            {
                grdElvoNixTable[1, grdElvoNixTable.Cols["EventSpliceLossMax"].Index] = maxStr;
                grdElvoNixTable.Cols["EventSpliceLossMax"].AllowEditing = false;
                grdElvoNixTable.Cols["EventSpliceLossMax"].AllowDragging = false;
                grdElvoNixTable.Cols["EventSpliceLossMax"].Caption = this.GetColStringsFromResourcs("EventSpliceLossMax");
                grdElvoNixTable.Cols["EventSpliceLossMax"].WidthDisplay = 90;
            }
            if (grdElvoNixTable.Cols.Contains("EventConnectorLossMin"))
            {
                grdElvoNixTable[1, grdElvoNixTable.Cols["EventConnectorLossMin"].Index] = minStr;
                grdElvoNixTable.Cols["EventConnectorLossMin"].AllowEditing = false;
                grdElvoNixTable.Cols["EventConnectorLossMin"].AllowDragging = false;
                grdElvoNixTable.Cols["EventConnectorLossMin"].Caption = this.GetColStringsFromResourcs("EventConnectorLossMin");
                grdElvoNixTable.Cols["EventConnectorLossMin"].WidthDisplay = 90;
            }
            if (grdElvoNixTable.Cols.Contains("EventConnectorLossMax"))
            {
                grdElvoNixTable[1, grdElvoNixTable.Cols["EventConnectorLossMax"].Index] = maxStr;
                grdElvoNixTable.Cols["EventConnectorLossMax"].AllowEditing = false;
                grdElvoNixTable.Cols["EventConnectorLossMax"].AllowDragging = false;
                grdElvoNixTable.Cols["EventConnectorLossMax"].Caption = this.GetColStringsFromResourcs("EventConnectorLossMax");
                grdElvoNixTable.Cols["EventConnectorLossMax"].WidthDisplay = 90;
            }
            if (grdElvoNixTable.Cols.Contains("EventReflectanceMin"))
            {
                grdElvoNixTable[1, grdElvoNixTable.Cols["EventReflectanceMin"].Index] = minStr;
                grdElvoNixTable.Cols["EventReflectanceMin"].AllowEditing = false;
                grdElvoNixTable.Cols["EventReflectanceMin"].AllowDragging = false;
                grdElvoNixTable.Cols["EventReflectanceMin"].Caption = this.GetColStringsFromResourcs("EventReflectanceMin");
                grdElvoNixTable.Cols["EventReflectanceMin"].WidthDisplay = 90;
            }
            // The column key "EventReflectancelMax" is spelled exactly as in
            // AddOtdrColumnsToDataSource and FillStateColumnDictionaryForOtdr. Changing it in one
            // place alone would stop the grid, table and state entries from matching.
            if (grdElvoNixTable.Cols.Contains("EventReflectancelMax"))
            {
                grdElvoNixTable[1, grdElvoNixTable.Cols["EventReflectancelMax"].Index] = maxStr;
                grdElvoNixTable.Cols["EventReflectancelMax"].AllowEditing = false;
                grdElvoNixTable.Cols["EventReflectancelMax"].AllowDragging = false;
                grdElvoNixTable.Cols["EventReflectancelMax"].Caption = this.GetColStringsFromResourcs("EventReflectancelMax");
                grdElvoNixTable.Cols["EventReflectancelMax"].WidthDisplay = 90;
            }
            if (grdElvoNixTable.Cols.Contains("EventSectionAttenuationMin"))
            {
                grdElvoNixTable[1, grdElvoNixTable.Cols["EventSectionAttenuationMin"].Index] = minStr;
                grdElvoNixTable.Cols["EventSectionAttenuationMin"].AllowEditing = false;
                grdElvoNixTable.Cols["EventSectionAttenuationMin"].AllowDragging = false;
                grdElvoNixTable.Cols["EventSectionAttenuationMin"].Caption = this.GetColStringsFromResourcs("EventSectionAttenuationMin");
                grdElvoNixTable.Cols["EventSectionAttenuationMin"].WidthDisplay = 90;
            }
            if (grdElvoNixTable.Cols.Contains("EventSectionAttenuationMax"))
            {
                grdElvoNixTable[1, grdElvoNixTable.Cols["EventSectionAttenuationMax"].Index] = maxStr;
                grdElvoNixTable.Cols["EventSectionAttenuationMax"].AllowEditing = false;
                grdElvoNixTable.Cols["EventSectionAttenuationMax"].AllowDragging = false;
                grdElvoNixTable.Cols["EventSectionAttenuationMax"].Caption = this.GetColStringsFromResourcs("EventSectionAttenuationMax");
                grdElvoNixTable.Cols["EventSectionAttenuationMax"].WidthDisplay = 90;
            }
        }

        /// <summary>
        /// Adds up to fourteen OTDR string columns: P/F, Wavelength, the four span and count
        /// columns, and eight event min/max columns. Existing names are skipped.
        /// </summary>
        private void AddOtdrColumnsToDataSource()
        {
            if (!dbECTable.Columns.Contains("P/F"))
                dbECTable.Columns.Add(this.GetECDataColumns("P/F", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("Wavelength"))
                dbECTable.Columns.Add(this.GetECDataColumns("Wavelength", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("Span Loss"))
                dbECTable.Columns.Add(this.GetECDataColumns("Span Loss", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("Span Length"))
                dbECTable.Columns.Add(this.GetECDataColumns("Span Length", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("Span ORL"))
                dbECTable.Columns.Add(this.GetECDataColumns("Span ORL", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("EventsCount"))
                dbECTable.Columns.Add(this.GetECDataColumns("EventsCount", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("EventSpliceLossMin"))
                dbECTable.Columns.Add(this.GetECDataColumns("EventSpliceLossMin", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("EventSpliceLossMax"))
                dbECTable.Columns.Add(this.GetECDataColumns("EventSpliceLossMax", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("EventConnectorLossMin"))
                dbECTable.Columns.Add(this.GetECDataColumns("EventConnectorLossMin", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("EventConnectorLossMax"))
                dbECTable.Columns.Add(this.GetECDataColumns("EventConnectorLossMax", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("EventReflectanceMin"))
                dbECTable.Columns.Add(this.GetECDataColumns("EventReflectanceMin", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("EventReflectancelMax"))
                dbECTable.Columns.Add(this.GetECDataColumns("EventReflectancelMax", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("EventSectionAttenuationMin"))
                dbECTable.Columns.Add(this.GetECDataColumns("EventSectionAttenuationMin", Type.GetType("System.String")));
            if (!dbECTable.Columns.Contains("EventSectionAttenuationMax"))
                dbECTable.Columns.Add(this.GetECDataColumns("EventSectionAttenuationMax", Type.GetType("System.String")));
        }

        /// <summary>
        /// Rebuilds the shared OTDR column-visibility map from the columns dbECTable currently has.
        /// Each present column is marked true. It should run after AddOtdrColumnsToDataSource, or
        /// the entries for columns not yet added will be missing.
        /// </summary>
        private void FillStateColumnDictionaryForOtdr()
        {
            // ColumnsState.GetInstance supplies the ColumnsState object whose OtdrColumns map is
            // rebuilt here. Clearing it first means the map holds exactly the columns present now,
            // with no leftovers from an earlier table.
            ColumnsState colState = ColumnsState.GetInstance();
            colState.OtdrColumns.Clear();
            if (dbECTable.Columns.Contains("P/F"))
                colState.OtdrColumns.Add("P/F", true);
            if (dbECTable.Columns.Contains("Wavelength"))
                colState.OtdrColumns.Add("Wavelength", true);
            if (dbECTable.Columns.Contains("Span Loss"))
                colState.OtdrColumns.Add("Span Loss", true);
            if (dbECTable.Columns.Contains("Span Length"))
                colState.OtdrColumns.Add("Span Length", true);
            if (dbECTable.Columns.Contains("Span ORL"))
                colState.OtdrColumns.Add("Span ORL", true);
            if (dbECTable.Columns.Contains("EventsCount"))
                colState.OtdrColumns.Add("EventsCount", true);
            if (dbECTable.Columns.Contains("EventSpliceLossMin"))
                colState.OtdrColumns.Add("EventSpliceLossMin", true);
            if (dbECTable.Columns.Contains("EventSpliceLossMax"))
                colState.OtdrColumns.Add("EventSpliceLossMax", true);
            if (dbECTable.Columns.Contains("EventConnectorLossMin"))
                colState.OtdrColumns.Add("EventConnectorLossMin", true);
            if (dbECTable.Columns.Contains("EventConnectorLossMax"))
                colState.OtdrColumns.Add("EventConnectorLossMax", true);
            if (dbECTable.Columns.Contains("EventReflectanceMin"))
                colState.OtdrColumns.Add("EventReflectanceMin", true);
            if (dbECTable.Columns.Contains("EventReflectancelMax"))
                colState.OtdrColumns.Add("EventReflectancelMax", true);
            if (dbECTable.Columns.Contains("EventSectionAttenuationMin"))
                colState.OtdrColumns.Add("EventSectionAttenuationMin", true);
            if (dbECTable.Columns.Contains("EventSectionAttenuationMax"))
                colState.OtdrColumns.Add("EventSectionAttenuationMax", true);
        }
        #endregion

        /// <summary>
        /// Handles a precision change by refilling the OTDR cells of every row from its stored
        /// measurement files, then committing the table.
        /// </summary>
        private void ipcs_PrecisionChanged(object sender, EventArgs e)
        {
            foreach (DataRow dr in dbECTable.Rows)
            {
                // A value that is not a List<MeasurementFile>, such as DBNull, yields null through
                // the "as" cast, and that row is skipped.
                List<MeasurementFile> measureFiles = dr["FileObjects"] as List<MeasurementFile>;
                if (measureFiles != null)
                    this.FillOtdrSpecficData(measureFiles[0], dr);
            }
            // AcceptChanges marks every row as Unchanged, so the rewritten values are not left
            // pending as row modifications.
            dbECTable.AcceptChanges();
        }
    }
}
