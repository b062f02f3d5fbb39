namespace Ralsanex.FastReporter.Common.UI.Controls.JobValidator
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// This class is JobValidatorSortedListDialog.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class JobValidatorSortedListDialog
    {
        /// <summary>
        /// sortedList1.
        /// </summary>
        private JobValidatorSortedList sortedList1;

        /// <summary>
        /// btnOk.
        /// </summary>
        private Button btnOk;

        /// <summary>
        /// btnCancel.
        /// </summary>
        private Button btnCancel;

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(JobValidatorSortedListDialog));
            this.sortedList1 = new JobValidatorSortedList();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            //
            // sortedList1
            //
            this.sortedList1.AllowDeletingAllRows = true;
            this.sortedList1.AllowSingleModeMultiModeSelection = true;
            this.sortedList1.EnableAddButton = true;
            this.sortedList1.EnableRemoveButton = true;
            this.sortedList1.FixedWavelengths = ((System.Collections.Generic.List<double>)(resources.GetObject("sortedList1.FixedWavelengths")));
            resources.ApplyResources(this.sortedList1, "sortedList1");
            this.sortedList1.MaxAllowedSelection = 100;
            this.sortedList1.MaximumWavelength = 2000D;
            this.sortedList1.MinimumWavelength = 600D;
            this.sortedList1.Name = "sortedList1";
            this.sortedList1.SelectedItems = ((System.Collections.Generic.List<double>)(resources.GetObject("sortedList1.SelectedItems")));
            this.sortedList1.ShowAddButton = true;
            this.sortedList1.ShowRemoveButton = true;
            this.sortedList1.ThresholdWaveLengthUnit = "nm";
            this.sortedList1.Title = null;

            //
            // btnOk
            //
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            //
            // JobValidatorSortedListDialog
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.sortedList1);
            this.Name = "JobValidatorSortedListDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JobValidatorSortedListDialog_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
