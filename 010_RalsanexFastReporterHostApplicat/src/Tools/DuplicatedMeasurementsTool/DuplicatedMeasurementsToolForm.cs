using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;

namespace Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool
{
    /// <summary>
    /// Represents the fast reporter host DuplicatedMeasurementsToolForm.
    /// </summary>
    public class DuplicatedMeasurementsToolForm : BaseForm
    {
        /// <summary>
        ///Variable that stores DuplicatedMeasurementsToolHelper Object
        /// </summary>
        DuplicatedMeasurementsToolHelper duplicatedMeasurementToolHelper;

        /// <summary>
        /// Stores the list of duplicate measurements 
        /// </summary>
        List<IMeasurement> duplicateMeasurementsList = new List<IMeasurement>();

        /// <summary>
        /// The Fast Reporter Services object
        /// </summary>
        private static IFastReporterServicesProvider fastReporterHaServices;

        private static IMeasurementWindowServices measurementServices;

        private static IFileWindowServices fileServices;

        /// <summary>
        /// Stores the list of selected measurements
        /// </summary>
        List<IMeasurement> selectedMeasurements = new List<IMeasurement>();

        /// <summary>
        /// Variable that stores the size and location for the Duplicated measurements Report
        /// </summary>
        DuplicatedMeasurementToolsFormSizeLocation windowSizeLocation = new DuplicatedMeasurementToolsFormSizeLocation();

        /// <summary>
        /// variable to store sort column
        /// </summary>
        private C1.Win.C1FlexGrid.Column sortedColumn;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblMeasurementsCount;

        private C1.Win.C1FlexGrid.C1FlexGrid grdDuplicateMeasurements;

        private System.Windows.Forms.Button btnClose;

        private System.Windows.Forms.Button btnSelectMeasurements;

        /// <summary>
        /// Initializes a new instance of the <see cref="DuplicatedMeasurementsToolForm"/> class.
        /// </summary>
        public DuplicatedMeasurementsToolForm()
        {
            this.InitializeComponent();

            //Stets the start up position of the window to Center Parent
            this.StartPosition = FormStartPosition.CenterParent;

            // Services are fetched before the refresh below because GetSelectedMeasurements reads
            // the static measurementServices. These statics are shared, so each new form
            // overwrites them.
            fastReporterHaServices = FastReporterHaServices.CreateInstance();

            measurementServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();

            fileServices = fastReporterHaServices.GetService<IFileWindowServices>();

            //Refresh the Duplicated Measurements
            this.RefreshDuplicateMeasurementsTool();
        }

        /// <summary>
        /// Refreshes the Duplicate Measurements Report
        /// </summary>
        private void RefreshDuplicateMeasurementsTool()
        {
            //To disable the Select Measurement button
            this.btnSelectMeasurements.Enabled = false;

            // When nothing is selected, no grid, label or helper is set up and the button stays
            // disabled. SaveToolSizeAndLocation then saves nothing.
            this.selectedMeasurements = GetSelectedMeasurements();

            if (this.selectedMeasurements != null && this.selectedMeasurements.Count > 0)
            {
                this.duplicatedMeasurementToolHelper = new DuplicatedMeasurementsToolHelper();

                if (this.duplicatedMeasurementToolHelper != null)
                {
                    // The grid is reset first so the new data source builds a fresh set of
                    // columns.
                    this.InitializeGrid();

                    DuplicatedMeasurementsFinder duplicatedMeasurementsFinder = new DuplicatedMeasurementsFinder();

                    this.duplicateMeasurementsList = duplicatedMeasurementsFinder.SearchDuplicatedMeasurements(this.selectedMeasurements);

                    // This must run before ApplySortingAndSetWidth, which reads the column widths
                    // from windowSizeLocation.
                    this.SetWindowSizeLocation();

                    // The grid is bound before hiding or sorting, because both need the columns to
                    // exist and PerformSortOperation casts DataSource to DataTable.
                    this.grdDuplicateMeasurements.DataSource = this.duplicatedMeasurementToolHelper.GetDuplicateMeasurementsTable(this.duplicateMeasurementsList);
                                      
                    if (this.duplicateMeasurementsList != null && this.duplicateMeasurementsList.Count > 0)
                    {
                        //To enable and disable the select Measurements Button
                        this.btnSelectMeasurements.Enabled = true;
                        //To update the number of duplicate measurements
                        this.lblMeasurementsCount.Text = string.Format(Properties.Resources.NumberofDuplicatemeasurements, this.duplicateMeasurementsList.Count);
                    }
                    else
                    {
                        //To disable the report when no duplicate measurements are present
                        this.btnSelectMeasurements.Enabled = false;
                        //To update the number of duplicate measurements to zero
                        this.lblMeasurementsCount.Text = string.Format(Properties.Resources.NumberofDuplicatemeasurements, 0);
                    }
                    

                    #region To Hide the Columns
                    // The File column is hidden only after binding, when it exists.
                    this.HideColumns(Common.Properties.Resources.File);
                    #endregion

                    #region Apply sorting and Set Column Widths
                    this.ApplySortingAndSetWidth();
                    #endregion

                    this.BringToFront();

                    //To send the Telemetry details
                    this.DuplicateMeasurementsOperationsTelemetry("Duplicate Measurements", fastReporterHaServices.GetService<FilesWindow>().SelectedFiles, duplicateMeasurementsList);
                }
            }
        }

        /// <summary>
        /// Used to send History details of user performing duplicate measurements
        /// </summary>
        /// <param name="eventName">Name of the event to capture in Telemetry</param>
        /// <param name="listTestFiles"> List of selected Test Files</param>
        /// <param name="duplicateMeasurements">List of duplicate Measurements</param>
        private void DuplicateMeasurementsOperationsTelemetry(string eventName, List<ITestFile> listTestFiles, List<IMeasurement> duplicateMeasurements)
        {
            Dictionary<string, double> fileCounts;
            Dictionary<string, double> measurementCounts;
            // Counts cover every selected file, not only the files that hold duplicates.
            Utilities.GetFileAndMeasurementCounts(listTestFiles, out fileCounts, out measurementCounts);

            Dictionary<string, double> duplicateMeasurementCount;
            Utilities.GetMeasurementCounts(duplicateMeasurements, out duplicateMeasurementCount);

            // Keys get a "Duplicate " prefix so they stay apart from the selection counts. Values
            // use invariant culture, so a count of 2 under key "X" is sent as "Duplicate X" = "2"
            // in any locale.
            Dictionary<string, string> duplicateMeaurementTargets = duplicateMeasurementCount.ToDictionary(keyValue => "Duplicate " + keyValue.Key, keyValue => keyValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            fastReporterHaServices.GetService<ITelemetryClient>().TrackEventByFileAndMeasurement(eventName, fileCounts, measurementCounts, duplicateMeaurementTargets, null);
        }

        /// <summary>
        /// Set the size and location of the duplicated measurements window
        /// </summary>
        private void SetWindowSizeLocation()
        {
            this.windowSizeLocation = this.duplicatedMeasurementToolHelper.ReadSizeLocation();
            this.Size = this.windowSizeLocation.Size;
            // With no location saved yet the window stays centred on its parent.
            if (this.windowSizeLocation.Location != Point.Empty)
            {
                this.StartPosition = FormStartPosition.Manual;
            }
            this.Location = this.windowSizeLocation.Location;
        }

        /// <summary>
        /// To hide the specified Columns
        /// </summary>
        /// <param name="columnName"></param>
        private void HideColumns(string columnName)
        {
            #region Hides the specified column
            if (this.grdDuplicateMeasurements.Cols.Contains(columnName))
            {
                this.grdDuplicateMeasurements.Cols[columnName].Visible = false;
            }
            #endregion
        }

        /// <summary>
        /// Applies the saved sorting for previously saved sort type
        /// and sets the width for each column based on the previous settings
        /// </summary>
        private void ApplySortingAndSetWidth()
        {
            // An empty saved sort type means the default ascending sort on column index 1. Any
            // other value than "Ascending" is treated as descending.
            if (Properties.Settings.Default.DuplicateSortType != "")
            {
                //To apply previously saved sorting
                if (Properties.Settings.Default.DuplicateSortType == C1.Win.C1FlexGrid.SortFlags.Ascending.ToString())
                {
                    if (this.grdDuplicateMeasurements.Cols != null)
                    {
                        // The saved column index is used as it stands, so it must be within the
                        // current column count.
                        this.sortedColumn = this.grdDuplicateMeasurements.Cols[Properties.Settings.Default.DuplicateSortColumnIndex];
                        this.sortedColumn.Sort = C1.Win.C1FlexGrid.SortFlags.Ascending;
                    }

                    this.PerformSortOperation();
                }
                else
                {
                    if (this.grdDuplicateMeasurements.Cols != null)
                    {
                        this.sortedColumn = this.grdDuplicateMeasurements.Cols[Properties.Settings.Default.DuplicateSortColumnIndex];
                        this.sortedColumn.Sort = C1.Win.C1FlexGrid.SortFlags.Descending;
                    }

                    this.PerformSortOperation();
                }
            }
            else
            {
                //Default sorting is performed
                if (this.grdDuplicateMeasurements.Cols != null)
                {
                    this.sortedColumn = this.grdDuplicateMeasurements.Cols[1];
                    this.sortedColumn.Sort = C1.Win.C1FlexGrid.SortFlags.Ascending;
                }

                this.PerformSortOperation();
            }

            #region To set the column width as per the previously saved settings
            // Widths are applied by position, not by name: the i-th saved entry sets Cols[i]. Each
            // sized column is also left-aligned, overriding the centred Normal style from
            // InitializeGrid.
            List<int> colWidth = new List<int>();

            foreach (KeyValuePair<string, int> columnNameAndWidth in this.windowSizeLocation.ColumnNameAndWidth)
            {
                colWidth.Add(columnNameAndWidth.Value);
            }

            if (colWidth != null && colWidth.Count > 0)
            {
                for (int i = 0; i < colWidth.Count; i++)
                {
                    this.grdDuplicateMeasurements.Cols[i].Width = colWidth[i];
                    this.grdDuplicateMeasurements.Cols[i].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                }
            }
            #endregion
        }

        /// <summary>
        /// To get the selected measurements from the measurements window.
        /// </summary>
        /// <returns>returns selected measurements from the measurements window.</returns>
        private static List<IMeasurement> GetSelectedMeasurements()
        {
            return measurementServices.SelectedMeasurements;
        }

        /// <summary>
        /// Display the message box of Multiple Field Of Application selection error 
        /// </summary>
        private void ShowMixedFieldOfApplicationErrorMessage()
        {
            // Shows a message to inform user that measurements of multiple fields of application are selected
            string message = Properties.Resources.MultipleFieldOfAppSelectErrorMessage;
            MessageBox.Show(fastReporterHaServices.GetService<MainForm>(), message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Initializes the Grid
        /// </summary>
        private void InitializeGrid()
        {
            // make sure new datasource is going to be set
            this.grdDuplicateMeasurements.Clear();
            // Removing all columns lets the next binding create them from the table. The single
            // fixed row holds the headers.
            this.grdDuplicateMeasurements.Cols.Count = 0;
            this.grdDuplicateMeasurements.Rows.Count = 1;
            this.grdDuplicateMeasurements.Rows.Fixed = 1;
            this.grdDuplicateMeasurements.Styles.Normal.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
        }

        /// <summary>
        /// Saves the DuplicatedMeasurements tool size and location
        /// </summary>
        private void SaveToolSizeAndLocation()
        {
            // The helper is null when the form opened with no selected measurements, and then
            // nothing is saved.
            if (this.duplicatedMeasurementToolHelper == null)
            {
                return;
            }

            this.windowSizeLocation.Size = this.Size;
            this.windowSizeLocation.Location = this.Location;
            // The grid itself is handed over together with size and location.
            this.windowSizeLocation.GridObject = this.grdDuplicateMeasurements;
            this.duplicatedMeasurementToolHelper.SaveSizeLocation(this.windowSizeLocation);
        }

        /// <summary>
        /// Event Handler when a key (Esc) is pressed
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">key Event Args</param>
        private void DuplicateMeasurementsTool_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes with Cancel, as the Close button does.
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;

                this.Close();
            }
        }

        /// <summary>
        /// Event Handler when form closes
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Form Closing Event Args</param>
        private void DuplicatedMeasurementsToolForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This also runs after btnClose_Click, so a Close click saves twice.
            this.SaveToolSizeAndLocation();
        }

        /// <summary>
        /// Close the DuplicatedMeasurementsToolForm by clicking the Close Button
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event parameters</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            //To save the tool size and location when DuplicatedMeasurementsToolForm is closed
            this.SaveToolSizeAndLocation();

            #region To close the form
            this.Close();
            #endregion
        }

        /// <summary>
        /// Measurements Window selects the clicked Measurements
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Parameters</param>
        private void btnSelectMeasurements_Click(object sender, EventArgs e)
        {
            MeasurementsWindow measurementsWindow = fastReporterHaServices.GetService<MeasurementsWindow>();

            if (measurementsWindow != null)
            {
                // Disabling the button afterwards allows one selection per refresh.
                measurementsWindow.SelectMeasurements(this.duplicateMeasurementsList);

                this.btnSelectMeasurements.Enabled = false;
            }
        }

        /// <summary>
        /// To sort columns if any sorting is done
        /// </summary>
        /// <param name="sender"> Event Sender</param>
        /// <param name="e"> Event Parameters</param>
        private void grdDuplicateMeasurements_BeforeSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e)
        {
            // The grid's own sort is cancelled. The clicked column and order are recorded and
            // PerformSortOperation sorts instead, so string columns also go through FieldComparer.
            if (this.grdDuplicateMeasurements.Cols != null)
            {
                this.sortedColumn = this.grdDuplicateMeasurements.Cols[e.Col];
                this.sortedColumn.Sort = e.Order;
            }

            e.Handled = true;
            e.Cancel = true;

            this.PerformSortOperation();
        }

        /// <summary>
        /// Performs sort operation on the column
        /// </summary>
        private void PerformSortOperation()
        {
            // Sorting needs a chosen column and a DataTable data source. String columns are ranked
            // by FieldComparer into a hidden int "Order" column and the grid sorts on that. Other
            // types sort on the column itself. The sort glyph always goes on the visible column.
            string colName = this.sortedColumn.Name;

            // Redraw and AutoSearch stay off while rows are reordered and are turned back on at
            // the end of this method.
            this.grdDuplicateMeasurements.Redraw = false; // render flag
            this.grdDuplicateMeasurements.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.None;

            string columnName = "Order";
            DataColumn col = new DataColumn(columnName, typeof(int));
            DataTable t = (DataTable)this.grdDuplicateMeasurements.DataSource;

            // The Order column is added to the table only once, so later sorts reuse it.
            if (!t.Columns.Contains(columnName))
            {
                t.Columns.Add(col);
            }

            // need to dynamically sort based on actual column content data type here
            if (this.grdDuplicateMeasurements.Cols[colName].DataType == typeof(string))
            {
                string[] fieldNames = new string[1] { colName };

                FieldComparer comparer = new FieldComparer();
                comparer.SortColumnWithComparer(t, colName, columnName, fieldNames, true);

                // ShowSort has to be turned off - otherwise an internal failure will occur!
                this.grdDuplicateMeasurements.ShowSort = false;

                // Take the last sorted column here to sort
                this.grdDuplicateMeasurements.Sort(this.sortedColumn.Sort, this.grdDuplicateMeasurements.Cols.IndexOf(columnName));

                // Order is hidden in both branches because any column added to the bound table
                // also appears in the grid.
                this.HideColumns(columnName);
            }
            else
            {
                // to sort based on column types
                this.grdDuplicateMeasurements.Sort(this.sortedColumn.Sort, this.sortedColumn.Index);

                this.HideColumns(columnName);
            }

            // The glyph is drawn at the user's column index, not at the Order column.
            this.grdDuplicateMeasurements.ShowSortAt(this.sortedColumn.Sort, this.sortedColumn.Index);
            this.grdDuplicateMeasurements.ShowSort = true;
            this.grdDuplicateMeasurements.Redraw = true; // render flag
            this.grdDuplicateMeasurements.ScrollBars = ScrollBars.Both;
            this.grdDuplicateMeasurements.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
        }

        #region Component designer generated code
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DuplicatedMeasurementsToolForm));
            this.lblMeasurementsCount = new System.Windows.Forms.Label();
            this.grdDuplicateMeasurements = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSelectMeasurements = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdDuplicateMeasurements)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMeasurementsCount
            // 
            this.lblMeasurementsCount.AccessibleDescription = null;
            this.lblMeasurementsCount.AccessibleName = null;
            resources.ApplyResources(this.lblMeasurementsCount, "lblMeasurementsCount");
            this.lblMeasurementsCount.Name = "lblMeasurementsCount";
            // 
            // grdDuplicateMeasurements
            // 
            this.grdDuplicateMeasurements.AccessibleDescription = null;
            this.grdDuplicateMeasurements.AccessibleName = null;
            this.grdDuplicateMeasurements.AllowEditing = false;
            resources.ApplyResources(this.grdDuplicateMeasurements, "grdDuplicateMeasurements");
            this.grdDuplicateMeasurements.BackgroundImage = null;
            this.grdDuplicateMeasurements.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.grdDuplicateMeasurements.ExtendLastCol = true;
            this.grdDuplicateMeasurements.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.grdDuplicateMeasurements.Name = "grdDuplicateMeasurements";
            this.grdDuplicateMeasurements.Rows.Count = 2;
            this.grdDuplicateMeasurements.Rows.DefaultSize = 18;
            this.grdDuplicateMeasurements.StyleInfo = resources.GetString("grdDuplicateMeasurements.StyleInfo");
            this.grdDuplicateMeasurements.BeforeSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.grdDuplicateMeasurements_BeforeSort);
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSelectMeasurements
            // 
            this.btnSelectMeasurements.AccessibleDescription = null;
            this.btnSelectMeasurements.AccessibleName = null;
            resources.ApplyResources(this.btnSelectMeasurements, "btnSelectMeasurements");
            this.btnSelectMeasurements.BackgroundImage = null;
            this.btnSelectMeasurements.Name = "btnSelectMeasurements";
            this.btnSelectMeasurements.UseVisualStyleBackColor = true;
            this.btnSelectMeasurements.Click += new System.EventHandler(this.btnSelectMeasurements_Click);
            // 
            // DuplicatedMeasurementsToolForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSelectMeasurements);
            this.Controls.Add(this.grdDuplicateMeasurements);
            this.Controls.Add(this.lblMeasurementsCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = null;
            this.Name = "DuplicatedMeasurementsToolForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DuplicatedMeasurementsToolForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DuplicateMeasurementsTool_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grdDuplicateMeasurements)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
