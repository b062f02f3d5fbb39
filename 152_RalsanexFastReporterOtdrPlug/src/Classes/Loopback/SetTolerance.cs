/*
 * A dialog for viewing and editing event-matching tolerances, one per distinct pulse found in the
 * given measurements. The constructor fills a grid from the tolerance dictionary in OtdrProperties
 * and then keeps a copy of that dictionary as a baseline. BeforeEdit and AfterEdit check each
 * edit. Apply, or OK with pending changes, writes the grid back into the dictionary, compares it
 * with the baseline, recalculates the measurements and raises ToleranceModified if a value
 * changed. The Default button only refills the grid from factory settings, and pulses with no
 * stored tolerance are reported when the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using C1.Win.C1FlexGrid;
using System.Drawing;
using System.Xml;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Loopback
{
    public class SetTolerance : Form
    {
        #region Properties
        /// <summary>
        /// Apply and OK write edited tolerances into this object's EventMatchingTolerances
        /// dictionary in place, and nothing in this form writes earlier values back, so Cancel
        /// after Apply keeps the applied values.
        /// </summary>
        private OtdrProperties otdrProperties = OtdrProperties.CreateInstance();

        private List<IMeasurement> measurements;

        /// <summary>
        /// Baseline for SetToleranceModified. It is set once in the constructor and never
        /// refreshed, so a second Apply still compares against the values from when the form
        /// opened.
        /// </summary>
        private Dictionary<string, double> originalEventTolerance = new Dictionary<string, double>();

        /// <summary>
        /// Appended to by every FillToleranceData call and never cleared, including fills triggered
        /// by the Default button.
        /// </summary>
        private List<string> notPresentPulseInSettings = new List<string>();

        /// <summary>
        /// Becomes true once any value differs from the baseline and is never set back to false.
        /// </summary>
        private bool isToleranceModified = false;

        public bool IsToleranceModified
        {
            get
            {
                return isToleranceModified;
            }
        }

        /// <summary>
        /// Set in BeforeEdit so AfterEdit can restore the cell. It holds NaN when the cell was
        /// empty.
        /// </summary>
        private double oldEventToleranceCellValue;

        /// <summary>
        /// Last value taken by Ctrl+C or Ctrl+X. A failed TryParse leaves it at 0.
        /// </summary>
        private double clipBoardCellValue;

        private System.ComponentModel.IContainer components = null;

        private GroupBox grbEventMatchingTolerances;

        private C1FlexGrid grdEventMatching;

        private Button btnEventMatchingDefault;

        private Button btnCancel;

        private Button btnOK;

        private Button btnApply;

        #endregion

        #region Member Functions
        public SetTolerance(List<IMeasurement> measurements)
        {
            InitializeComponent();

            this.measurements = measurements;

            this.InitEventToleranceGrid();

            // The copy constructor makes a separate dictionary, so later writes into the
            // properties dictionary do not change this baseline.
            this.originalEventTolerance = new Dictionary<string, double>(this.otdrProperties.EventMatchingTolerances);
        }

        private void InitEventToleranceGrid()
        {
            // Only takes effect because InitializeComponent sets DrawMode to OwnerDraw.
            this.grdEventMatching.OwnerDrawCell += new OwnerDrawCellEventHandler(grdEventMatching_OwnerDrawCell);

            this.grdEventMatching.Cols[0].AllowEditing = false;
            this.grdEventMatching.Cols[1].AllowEditing = true;
            // A typed column stores doubles, and BeforeEdit relies on this when it casts a
            // non-null cell with (double).
            this.grdEventMatching.Cols[1].DataType = typeof(double);

            SetGridStyle(this.grdEventMatching);

            this.grdEventMatching.Cols[0].TextAlign = TextAlignEnum.LeftCenter;
            this.grdEventMatching.Cols[1].TextAlign = TextAlignEnum.LeftCenter;

            this.grdEventMatching.Cols[0].Caption = Otdr.Properties.Resource.Pulse;
            this.grdEventMatching.Cols[1].Caption = Otdr.Properties.Resource.Tolerance;

            this.FillToleranceData(this.otdrProperties.EventMatchingTolerances);
        }

        /// <summary>
        /// Returns distinct pulse strings in first-seen order. For example, three measurements
        /// where two share a pulse yield two entries.
        /// </summary>
        private List<string> GetMeasurementPulse()
        {
            List<string> pulseInMeasurement = new List<string>();

            foreach (IMeasurement measurement in this.measurements)
            {
                string pulseTime = Supporting_Classes.OtdrUtilities.GetMeasurementPulseInTime(measurement);
                if (!pulseInMeasurement.Contains(pulseTime))
                {
                    pulseInMeasurement.Add(pulseTime);
                }
            }

            return pulseInMeasurement;
        }

        private void FillToleranceData(Dictionary<string, double> toleranceData)
        {
            List<string> pulseInMeasurement = this.GetMeasurementPulse();

            // Drops all data rows and keeps only the header row, so repeated calls replace the
            // grid contents instead of adding to them.
            this.grdEventMatching.Rows.Count = 1;
            foreach (string pulseTime in pulseInMeasurement)
            {
                // A pulse shows in the grid only if the supplied dictionary has a key that matches
                // it exactly. Otherwise it is queued for the Shown message.
                if (toleranceData.ContainsKey(pulseTime))
                {
                    Row row = this.grdEventMatching.Rows.Add();
                    row[0] = pulseTime;
                    row[1] = toleranceData[pulseTime];
                }
                else
                {
                    this.notPresentPulseInSettings.Add(pulseTime);
                }
            }

            this.grdEventMatching.Sort(new UI.OtdrProjectProperties.ComparePulse());
            this.grdEventMatching.AutoSizeRows();
        }

        private void SetGridStyle(C1FlexGrid grid)
        {
            // Column 0 gets a gray style to mark it as the read-only key column.
            CellStyle keyColumnStyle = grid.Styles.Add("GridStyle");
            keyColumnStyle.BackColor = Color.LightGray;

            foreach (Column col in grid.Cols)
            {
                if (col.Index == 0)
                {
                    col.Style = grid.Styles["GridStyle"];
                }
            }
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Occured every time tolerance changed
        /// </summary>
        public event EventHandler ToleranceModified;

        /// <summary>
        /// Changes only the displayed text: column 1 gets a " m" suffix and NaN cells show blank,
        /// while the stored cell values stay unchanged. The header row is returned early and keeps
        /// its default drawing.
        /// </summary>
        private void grdEventMatching_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (e.Row == 0)
            {
                return;
            }

            // Compares against the current culture's text for NaN, which is the text a NaN cell
            // produces.
            if (e.Text == Double.NaN.ToString())
            {
                e.Text = "";
            }
            else if (e.Col == 1 && e.Text != ""
                     && !e.Text.EndsWith("m"))
            {
                e.Text += " m";
            }

            e.DrawCell(DrawCellFlags.All);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Apply is enabled only while edits or loaded defaults are not yet committed. After
            // Apply, OK just closes through its DialogResult.
            if (this.btnApply.Enabled)
            {
                ModifyTolerance();
            }
        }

        /// <summary>
        /// The order matters: the grid is written into the settings first, the result is compared
        /// with the baseline, and only then are measurements recalculated so they see the new
        /// values. The event is raised with a null sender and null args.
        /// </summary>
        private void ModifyTolerance()
        {
            this.SetEventToleranceData();

            this.SetToleranceModified();

            if (this.measurements != null && this.measurements.Count > 0)
            {
                LoopbackUtilities.CalculateTolerance(this.measurements);
            }

            if (this.isToleranceModified && ToleranceModified != null)
            {
                ToleranceModified(null, null);
            }
        }

        /// <summary>
        /// Updates only keys that already exist in the settings and never adds any. Text that does
        /// not parse is stored as 0.
        /// </summary>
        private void SetEventToleranceData()
        {
            if (this.grdEventMatching.Rows.Count > 1)
            {
                double tolerance;
                string pulse;

                foreach (Row row in this.grdEventMatching.Rows)
                {
                    if (row.Index != 0)
                    {
                        pulse = row[0].ToString();
                        double.TryParse(row[1].ToString(), out tolerance);
                        if (this.otdrProperties.EventMatchingTolerances.ContainsKey(pulse))
                        {
                            this.otdrProperties.EventMatchingTolerances[pulse] = tolerance;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forces '.' as the decimal separator while the defaults load, so XML values written with
        /// a point parse whatever the user's culture. The previous separator is restored
        /// afterwards.
        /// </summary>
        private void btnEventMatchingDefault_Click(object sender, EventArgs e)
        {
            string oldDecimalSeperator = System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";

            // Enabling Apply also makes OK commit the loaded defaults.
            this.btnApply.Enabled = true;
            this.LoadDefaultEventMatchingSettings();

            System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = oldDecimalSeperator;
        }

        /// <summary>
        /// Reads the child nodes of the OTDR/EvnetTolerances element from the factory settings. It
        /// keeps only pulses that already exist in the current settings and shows them in the grid.
        /// The settings dictionary itself is changed later, by Apply or OK.
        /// </summary>
        private void LoadDefaultEventMatchingSettings()
        {
            Dictionary<string, double> projectTolerances = new Dictionary<string, double>();
            XmlNode eventNode = this.otdrProperties.FactoryDefaultProjectSettings.DocumentElement.SelectSingleNode("OTDR").SelectSingleNode("EvnetTolerances");

            if (eventNode != null)
            {
                string pulse = string.Empty;
                double tolerance;

                foreach (XmlNode node in eventNode.ChildNodes)
                {
                    // Each part is trimmed and then joined with one space, because the key must
                    // match the dictionary keys exactly.
                    pulse = node.Attributes["PulseValue"].Value.Trim() + " " + node.Attributes["PulseUnit"].Value.Trim();
                    if (this.otdrProperties.EventMatchingTolerances.ContainsKey(pulse))
                    {
                        double.TryParse(node.Attributes["Value"].Value.Trim(), out tolerance);
                        projectTolerances.Add(pulse, tolerance);
                    }
                }

                this.FillToleranceData(projectTolerances);
            }
        }

        /// <summary>
        /// Compares values only for keys found in both dictionaries, so keys added or removed since
        /// the form opened never set the flag. The break leaves only the inner loop.
        /// </summary>
        private void SetToleranceModified()
        {
            foreach (var outerKeyPair in this.otdrProperties.EventMatchingTolerances)
            {
                foreach (var innerKeyValuePair in this.originalEventTolerance)
                {
                    if (innerKeyValuePair.Key == outerKeyPair.Key && innerKeyValuePair.Value != outerKeyPair.Value)
                    {
                        this.isToleranceModified = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the tolerance column only. A cleared cell gets its previous value back. A value
        /// outside the allowed range shows a warning and is reverted. Text that does not parse
        /// becomes 0 and then goes through the same range check.
        /// </summary>
        private void grdEventMatching_AfterEdit(object sender, RowColEventArgs e)
        {
            double tolerance = double.NaN;

            if (e.Col != 1 || e.Row == 0)
            {
                return;
            }

            double oldValue = this.oldEventToleranceCellValue;

            if (this.grdEventMatching[e.Row, e.Col] == null)
            {
                this.grdEventMatching[e.Row, e.Col] = this.oldEventToleranceCellValue;
                return;
            }

            double.TryParse(this.grdEventMatching[e.Row, e.Col].ToString(), out tolerance);

            if (tolerance < ValueRange.MinEventMatchTolerance || tolerance > ValueRange.MaxEventMatchTolerance)
            {
                MessageBox.Show(ServiceRepository.MainFormService, string.Format(Otdr.Properties.Resource.OtdrToleranceRangeOut_Message, ValueRange.MinEventMatchTolerance, ValueRange.MaxEventMatchTolerance), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.grdEventMatching[e.Row, e.Col] = oldValue;
            }

            // Apply and OK are enabled even when the value was reverted.
            this.btnApply.Enabled = true;
            this.btnOK.Enabled = true;
        }

        private void grdEventMatching_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (e.Row > 0 && e.Col == 1)
            {
                C1FlexGrid grd = sender as C1FlexGrid;
                if (grd == null)
                {
                    return;
                }

                // An empty cell is recorded as NaN, which the owner-draw handler shows as blank if
                // it is restored.
                if (grd[e.Row, e.Col] != null)
                {
                    this.oldEventToleranceCellValue = (double)grd[e.Row, e.Col];
                }
                else
                {
                    this.oldEventToleranceCellValue = double.NaN;
                }
            }
        }

        /// <summary>
        /// Runs outside edit mode, where the grid's AutoClipboard handles copying. This handler
        /// only remembers the clipboard text as a number.
        /// </summary>
        private void grdEventMatching_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                double.TryParse(Clipboard.GetText(), out this.clipBoardCellValue);
            }

            if (e.Control && e.KeyCode == Keys.X)
            {
                double.TryParse(Clipboard.GetText(), out this.clipBoardCellValue);
            }
        }

        /// <summary>
        /// In edit mode, Ctrl+C copies the stored cell value rather than the editor text. Ctrl+V
        /// pastes the remembered value, not whatever another program put on the clipboard.
        /// </summary>
        private void grdEventMatching_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            C1FlexGrid grd = sender as C1FlexGrid;
            TextBox txt = grd.Editor as TextBox;
            if (e.Control && e.KeyCode == Keys.C)
            {
                this.clipBoardCellValue = (double)grd[e.Row, e.Col];
                if (txt != null)
                {
                    Clipboard.SetText(this.clipBoardCellValue.ToString());
                }
            }

            if (e.Control && e.KeyCode == Keys.V)
            {
                if (txt != null)
                {
                    txt.Text = this.clipBoardCellValue.ToString();
                }
            }
        }

        private void SetTolerance_Shown(object sender, EventArgs e)
        {
            if (this.notPresentPulseInSettings.Count > 0)
            {
                // Missing pulses are joined with "; " into a single message.
                string notPresentPulses = String.Join("; ", this.notPresentPulseInSettings.ToArray());
                MessageBox.Show(ServiceRepository.MainFormService, string.Format(Otdr.Properties.Resource.Message_PulseNotPresent, notPresentPulses), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Disabled before committing, so a later OK does not commit again unless there are new
            // edits.
            this.btnApply.Enabled = false;

            this.ModifyTolerance();
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid field holds an ExtendedGrid. Edit and key handlers are attached here, and OK
        /// and Cancel close the form through their DialogResult after any Click handler has run.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetTolerance));
            this.grbEventMatchingTolerances = new System.Windows.Forms.GroupBox();
            this.grdEventMatching = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.btnEventMatchingDefault = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.grbEventMatchingTolerances.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEventMatching)).BeginInit();
            this.SuspendLayout();
            // 
            // grbEventMatchingTolerances
            // 
            resources.ApplyResources(this.grbEventMatchingTolerances, "grbEventMatchingTolerances");
            this.grbEventMatchingTolerances.Controls.Add(this.grdEventMatching);
            this.grbEventMatchingTolerances.Controls.Add(this.btnEventMatchingDefault);
            this.grbEventMatchingTolerances.Name = "grbEventMatchingTolerances";
            this.grbEventMatchingTolerances.TabStop = false;
            // 
            // grdEventMatching
            // 
            resources.ApplyResources(this.grdEventMatching, "grdEventMatching");
            this.grdEventMatching.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdEventMatching.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.grdEventMatching.AutoClipboard = true;
            this.grdEventMatching.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.grdEventMatching.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.grdEventMatching.ExtendLastCol = true;
            this.grdEventMatching.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdEventMatching.Name = "grdEventMatching";
            this.grdEventMatching.Rows.Count = 1;
            this.grdEventMatching.Rows.DefaultSize = 18;
            this.grdEventMatching.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdEventMatching.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.grdEventMatching.StyleInfo = resources.GetString("grdEventMatching.StyleInfo");
            this.grdEventMatching.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdEventMatching_BeforeEdit);
            this.grdEventMatching.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdEventMatching_AfterEdit);
            this.grdEventMatching.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.grdEventMatching_KeyDownEdit);
            this.grdEventMatching.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdEventMatching_KeyDown);
            // 
            // btnEventMatchingDefault
            // 
            resources.ApplyResources(this.btnEventMatchingDefault, "btnEventMatchingDefault");
            this.btnEventMatchingDefault.Name = "btnEventMatchingDefault";
            this.btnEventMatchingDefault.UseVisualStyleBackColor = true;
            this.btnEventMatchingDefault.Click += new System.EventHandler(this.btnEventMatchingDefault_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // SetTolerance
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grbEventMatchingTolerances);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetTolerance";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.SetTolerance_Shown);
            this.grbEventMatchingTolerances.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdEventMatching)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
