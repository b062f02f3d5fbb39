namespace Ralsanex.FastReporter.Common.UI.Controls.JobValidator
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Ralsanex.FastReporter.Common.Properties;

    /// <summary>
    /// This class is JobValidatorSortedListDialog.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class JobValidatorSortedListDialog : BaseForm
    {
        /// <summary>
        /// Wavelengths selected when the dialog is shown.
        /// </summary>
        private readonly List<double> selectedWavelengths;

        /// <summary>
        /// Flag to check whether single mode + sm live is selected.
        /// </summary>
        private readonly bool isSingleModePlusSmLiveMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="JobValidatorSortedListDialog" /> class.
        /// </summary>
        /// <param name="title">sorted list title.</param>
        /// <param name="selectedWavelengths">selected wavelengths.</param>
        /// <param name="defaultWavelengths">default wavelengths.</param>
        /// <param name="fixedWavelengths">fixed wavelengths.</param>
        public JobValidatorSortedListDialog(string title, List<double> selectedWavelengths, List<string> defaultWavelengths, List<double> fixedWavelengths)
          : this(title, selectedWavelengths, false, defaultWavelengths, fixedWavelengths)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JobValidatorSortedListDialog" /> class.
        /// </summary>
        /// <param name="title">sorted list title.</param>
        /// <param name="selectedWavelength">selected wavelengths.</param>
        /// <param name="isButtonsRequired">are buttons required.</param>
        /// <param name="wavelengthsList">wavelengths list.</param>
        /// <param name="fixedWavelengths">fixed wavelengths.</param>
        /// <param name="isSingleModePlusSmLiveMode">Flag to check whether single mode + sm live is selected.</param>
        public JobValidatorSortedListDialog(string title, List<double> selectedWavelength, bool isButtonsRequired, List<string> wavelengthsList, List<double> fixedWavelengths, bool isSingleModePlusSmLiveMode = false)
          : base("AAA")
        {
            this.Text = title;
            // InitializeComponent must run before any sortedList1 member is set here, because it
            // is what creates the control.
            this.InitializeComponent();
            this.sortedList1.Title = Resources.Wavelength;
            // The caller's list object itself is stored, so wavelengths added or removed in the
            // dialog change that same list.
            this.WavelengthsList = wavelengthsList;
            this.selectedWavelengths = selectedWavelength;
            var wavelengthDataTable = new JobValidatorWavelengthDataTable();
            this.btnCancel.Text = Resources.CancelString;
            this.btnOk.Text = Resources.Ok;
            foreach (var wavelength in wavelengthsList)
            {
                // The text is parsed with the current culture, and text that is not a number
                // throws FormatException. The original string is kept as the display text.
                // Repeated values keep only their first entry.
                wavelengthDataTable.AddWavelength(double.Parse(wavelength), wavelength);
            }

            this.sortedList1.DataSource = wavelengthDataTable;
            // This replaces the fixed wavelengths that the designer loaded from resources.
            this.sortedList1.FixedWavelengths = fixedWavelengths;
            this.sortedList1.ShowAddButton = isButtonsRequired;
            this.sortedList1.ShowRemoveButton = isButtonsRequired;
            this.sortedList1.WavelengthAdded += SortedList1_WavelengthAdded;
            this.sortedList1.WavelengthRemoved += this.SortedList1_WavelengthRemoved;
            // The initial selection is applied once the form is shown. Until then
            // SelectedWavelengths returns the control's resource-loaded selection.
            this.Shown += this.SortedListDialog_Shown;
            this.isSingleModePlusSmLiveMode = isSingleModePlusSmLiveMode;
        }

        /// <summary>
        /// Gets or sets the wavelengths list.
        /// </summary>
        /// <value>
        /// The wavelengths list.
        /// </value>
        public List<string> WavelengthsList { get; set; }

        /// <summary>
        /// Gets the selected wavelengths.
        /// </summary>
        /// <value>
        /// The selected wavelengths.
        /// </value>
        public List<double> SelectedWavelengths
        {
            get
            {
                // This is the control's live selection, not the list passed to the constructor.
                return this.sortedList1.SelectedItems;
            }
        }

        /// <summary>
        /// Gets or sets the maximum allowed selection.
        /// </summary>
        /// <value>
        /// The maximum allowed selection.
        /// </value>
        public int MaxAllowedSelection
        {
            get { return this.sortedList1.MaxAllowedSelection; }
            set { this.sortedList1.MaxAllowedSelection = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow deleting all rows].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow deleting all rows]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowDeletingAllRows
        {
            get { return this.sortedList1.AllowDeletingAllRows; }
            set { this.sortedList1.AllowDeletingAllRows = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow single mode multi mode selection].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow single mode multi mode selection]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowSingleModeMultiModeWavelengthDeletion
        {
            get
            {
                return this.sortedList1.AllowSingleModeMultiModeSelection;
            }

            set
            {
                this.sortedList1.AllowSingleModeMultiModeSelection = value;
            }
        }

        /// <summary>
        /// Gets or sets the allowed multiple selections.
        /// </summary>
        /// <value>
        /// The allowed multiple selections.
        /// </value>
        public IEnumerable<double> AllowedMultipleSelections
        {
            get
            {
                return this.sortedList1.AllowedMultipleSelections;
            }

            set
            {
                this.sortedList1.AllowedMultipleSelections = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum wavelength.
        /// </summary>
        /// <value>
        /// The maximum wavelength.
        /// </value>
        public double MaximumWavelength
        {
            get
            {
                return this.sortedList1.MaximumWavelength;
            }

            set
            {
                this.sortedList1.MaximumWavelength = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum wavelength.
        /// </summary>
        /// <value>
        /// The minimum wavelength.
        /// </value>
        public double MinimumWavelength
        {
            get
            {
                return this.sortedList1.MinimumWavelength;
            }

            set
            {
                this.sortedList1.MinimumWavelength = value;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // With nothing ticked, DialogResult stays unset, so the form stays open after the
            // warning. Setting OK closes the form, and the FormClosing checks then run.
            if (this.sortedList1.SelectedRowIndexes.Count > 0)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(string.Format(Resources.No_Wavelength_Selected), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The FormClosing checks apply only to OK, so cancelling always closes.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Called when [shown].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SortedListDialog_Shown(object sender, EventArgs e)
        {
            this.sortedList1.SelectedItems = this.selectedWavelengths;
        }

        /// <summary>
        /// Handles the WavelengthRemoved event of the SortedList1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="WavelengthRemovedEventArgs"/> instance containing the event data.</param>
        private void SortedList1_WavelengthRemoved(object sender, WavelengthRemovedEventArgs e)
        {
            foreach (double wavelength in e.Wavelengths)
            {
                // Entries are matched by the double's default text form. Only the first equal
                // string is removed, and nothing happens when none matches.
                this.WavelengthsList.Remove(wavelength.ToString());
            }
        }

        /// <summary>
        /// Handles the WavelengthAdded event of the SortedList1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="WavelengthAddedEventArgs"/> instance containing the event data.</param>
        private void SortedList1_WavelengthAdded(object sender, WavelengthAddedEventArgs e)
        {
            this.WavelengthsList.Add(e.Wavelength.ToString());
            // The whole selection is replaced by the new wavelength alone. For example, with 1310
            // and 1550 ticked, adding 1625 leaves only 1625 selected.
            this.sortedList1.SelectedItems = new List<double>() { e.Wavelength };
        }

        /// <summary>
        /// Processes a command key.
        /// </summary>
        /// <param name="msg">A <see cref="T:System.Windows.Forms.Message" />, passed by reference, that represents the Win32 message to process.</param>
        /// <param name="keyData">One of the <see cref="T:System.Windows.Forms.Keys" /> values that represents the key to process.</param>
        /// <returns>
        /// true if the character was processed by the control; otherwise, false.
        /// </returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                // Escape is handled here before the form's CancelButton sees it. Closing still
                // passes through FormClosing.
                this.Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Jobs the validator sorted list dialog_ form closing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        private void JobValidatorSortedListDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The extra checks run only when confirming in the combined mode. Any other close
            // skips them.
            if (this.DialogResult == DialogResult.OK && this.isSingleModePlusSmLiveMode)
            {
                // Exact equality is used, so 1625.5 does not count as a live wavelength. This
                // check runs first and returns, so each attempt shows at most one warning.
                if (!this.SelectedWavelengths.Any(w => w == 1625 || w == 1650))
                {
                    MessageBox.Show(string.Format(Resources.No_SMLiveWavelength_Selected), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                // The range is inclusive. 1625 and 1650 lie outside it, so the live wavelength
                // cannot satisfy both rules: {1625} fails here, while {1550, 1650} passes.
                if (!this.SelectedWavelengths.Any(w => w >= 1310 && w <= 1610))
                {
                    MessageBox.Show(string.Format(Resources.No_SMWavelength_Selected), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            }
        }
    }
}
