/*
 * A modal dialog that collects a job name, a measurement type, one or more sets of test points
 * and, optionally, extra job properties. When OK passes validation, it builds a
 * TestUnitJobDefinition from them. Each test point set is edited in a NewTestPoints dialog and
 * shown as a TestPointView stacked in pnlTestPoints, named testPointView1 to testPointViewN.
 * testPointSetCount must stay in step with those names, because deletion reads the number back out
 * of a name to restack the rest. The show-more link's text doubles as the expanded/collapsed flag
 * that validation and property copying read.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Instrument.Classes.PushJob;
using Ralsanex.FastReporter.Instrument.Model;
using Ralsanex.FastReporter.Instrument.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Instrument.UI.PushOfflineJob
{
    internal sealed partial class CreateJob : BaseForm
    {
        /// <summary>
        /// Number of TestPointView controls now in pnlTestPoints; it supplies the next view's name
        /// suffix and, on reaching zero, brings back the empty-list label.
        /// </summary>
        private int testPointSetCount = 0;

        /// <summary>
        /// Set only by CreateTestUnitJob after OK passes validation, so it stays null when the
        /// dialog is cancelled.
        /// </summary>
        public TestUnitJobDefinition TestUnitJobDefinition { get; private set; }

        /// <summary>
        /// InitializeComponent must run first so the combo box exists before FillMeasurementTypes
        /// binds it.
        /// </summary>
        public CreateJob()
        {
            this.InitializeComponent();
            this.FillMeasurementTypes();
        }

        /// <summary>
        /// The link's current text is the only record of the panel state. Expanding grows the form
        /// from 398 to 520 pixels high and moves it up 111, and collapsing reverses both.
        /// </summary>
        private void LbShowMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.lbShowMore.Text.Equals(Resources.ShowMore))
            {
                this.lbShowMore.Text = Resources.ShowLess;
                this.Size = new Size(548, 520);
                this.Top -= 111;
                this.pnlCustomProperties.Visible = true;
            }
            else
            {
                this.lbShowMore.Text = Resources.ShowMore;
                this.Size = new Size(548, 398);
                this.Top += 111;
                this.pnlCustomProperties.Visible = false;
            }
        }

        /// <summary>
        /// An unchecked picker keeps the Custom format from the designer, while a checked one
        /// switches to the Short date display.
        /// </summary>
        private void DateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (sender is DateTimePicker dtpPicker)
            {
                dtpPicker.Format = dtpPicker.Checked ? DateTimePickerFormat.Short : DateTimePickerFormat.Custom;
            }
        }

        /// <summary>
        /// Backspace or Delete unchecks the picker, so SetCustomProperties leaves that date unset.
        /// </summary>
        private void DateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender is DateTimePicker dtpPicker && (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete))
            {
                dtpPicker.Checked = false;
                dtpPicker.Format = DateTimePickerFormat.Custom;
            }
        }

        /// <summary>
        /// Passing two nulls opens an empty editor. A view is added only on OK, and the dialog is
        /// disposed either way.
        /// </summary>
        private void BtnAddTestPoints_Click(object sender, EventArgs e)
        {
            NewTestPoints newTestPoint = new NewTestPoints(null, null);
            if (newTestPoint.ShowDialog(this) == DialogResult.OK)
            {
                this.lblNoTestPoints.Visible = false;
                this.pnlTestPoints.Visible = true;
                this.AddTestPointView(newTestPoint);
            }

            newTestPoint.Dispose();
        }

        /// <summary>
        /// Reopens the editor filled with this view's current points and fields; the view changes
        /// only if the user confirms with OK.
        /// </summary>
        private void TestPointView_Edit(object sender, EventArgs e)
        {
            if (!(sender is TestPointView view))
            {
                return;
            }

            NewTestPoints newTestPoint = new NewTestPoints(view.TestPoints, view.CustomIdentifierFields);
            if (newTestPoint.ShowDialog(this) == DialogResult.OK)
            {
                view.Update(newTestPoint.TestPoints, newTestPoint.CustomIdentifierFields);
            }

            newTestPoint.Dispose();
        }

        private void TestPointView_Delete(object sender, EventArgs e)
        {
            if (!(sender is TestPointView view))
            {
                return;
            }

            if (MessageBox.Show(this, Resources.Message_DeleteTestPointConfirmation, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                       != DialogResult.Yes)
            {
                return;
            }

            // A view named testPointView3 gives 3. This works only because every add and delete
            // keeps the names numbered 1..N with no gaps.
            var deletedIndex = int.Parse(view.Name.Replace("testPointView", ""));
            this.pnlTestPoints.Controls.Remove(view);
            view.Dispose();
            this.testPointSetCount--;

            if (this.testPointSetCount == 0)
            {
                this.pnlTestPoints.Visible = false;
                this.lblNoTestPoints.Visible = true;
            }
            else
            {
                // Restacks the views that followed the removed one. With four views and the second
                // deleted, i starts at 1, old views 3 and 4 become testPointView2 and
                // testPointView3, and each sits 5 pixels below the one before. This relies on
                // Controls keeping the order in which the views were added.
                for (var i = deletedIndex - 1; i < this.pnlTestPoints.Controls.Count; i++)
                {
                    var item = this.pnlTestPoints.Controls[i];
                    item.Name = $"testPointView{i + 1}";
                    item.Top = i == 0 ? 0 : this.pnlTestPoints.Controls[i - 1].Bottom + 5;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Flattens every set into one list. Cast expects pnlTestPoints to hold only
            // TestPointView controls.
            var testPoints = this.pnlTestPoints.Controls.Cast<TestPointView>().SelectMany(testPointView => testPointView.TestPoints).ToList();
            if (this.ValidateJob(testPoints, out string errorMessage))
            {
                this.CreateTestUnitJob(testPoints);
            }
            else
            {
                MessageBox.Show(this, errorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // btnOk carries DialogResult.OK, so resetting it to None keeps the form open after
                // the error message.
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Each call creates a fresh Guid. Every point gets the combo box's bound value, not its
        /// displayed key, as its type. Custom properties are copied only while the panel is
        /// expanded.
        /// </summary>
        private void CreateTestUnitJob(List<TestPoint> testPoints)
        {
            this.TestUnitJobDefinition = new TestUnitJobDefinition
                                             {
                                                 JobId = Guid.NewGuid(),
                                                 Name = this.txtJobName.Text,
                                             };

            foreach (TestPoint testPoint in testPoints)
            {
                testPoint.Type = this.cmbMeasurementType.SelectedValue.ToString();
                this.TestUnitJobDefinition.TestPointNames.Add(testPoint);
            }

            if (this.lbShowMore.Text == Resources.ShowLess)
            {
                this.SetCustomProperties();
            }
        }

        /// <summary>
        /// Text fields that are empty or whitespace-only are left out of CustomProperties under
        /// their fixed keys. Each date is copied only if its picker is checked.
        /// </summary>
        private void SetCustomProperties()
        {
            if (!string.IsNullOrWhiteSpace(this.txtCompany.Text))
            {
                this.TestUnitJobDefinition.CustomProperties.Add("companyName", this.txtCompany.Text);
            }

            if (!string.IsNullOrWhiteSpace(this.txtCustomer.Text))
            {
                this.TestUnitJobDefinition.CustomProperties.Add("customerName", this.txtCustomer.Text);
            }

            if (!string.IsNullOrWhiteSpace(this.txtLocationA.Text))
            {
                this.TestUnitJobDefinition.CustomProperties.Add("locationA", this.txtLocationA.Text);
            }

            if (!string.IsNullOrWhiteSpace(this.txtLocationB.Text))
            {
                this.TestUnitJobDefinition.CustomProperties.Add("locationB", this.txtLocationB.Text);
            }

            if (!string.IsNullOrWhiteSpace(this.txtOperatorA.Text))
            {
                this.TestUnitJobDefinition.CustomProperties.Add("operatorA", this.txtOperatorA.Text);
            }

            if (!string.IsNullOrWhiteSpace(this.txtOperatorB.Text))
            {
                this.TestUnitJobDefinition.CustomProperties.Add("operatorB", this.txtOperatorB.Text);
            }

            if(this.dtpPlanDate.Checked)
            {
                this.TestUnitJobDefinition.ExpectedStartDate = this.dtpPlanDate.Value;
            }

            if (this.dtpDueDate.Checked)
            {
                this.TestUnitJobDefinition.ExpectedEndDate = this.dtpDueDate.Value;
            }
        }

        /// <summary>
        /// Removes the item the designer loaded from resources, then binds a one-entry dictionary.
        /// The key is displayed, and the value is what CreateTestUnitJob stores as the type.
        /// </summary>
        private void FillMeasurementTypes()
        {
            this.cmbMeasurementType.Items.Clear();
            var measurementTypes = new Dictionary<string, string> { { "PXM", "OPM" } };

            this.cmbMeasurementType.DataSource = new BindingSource(measurementTypes, null);
            this.cmbMeasurementType.DisplayMember = "Key";
            this.cmbMeasurementType.ValueMember = "Value";
            this.cmbMeasurementType.SelectedIndex = 0;
        }

        /// <summary>
        /// The count is incremented before naming, so the first view is testPointView1. A new view
        /// sits 5 pixels below the last control in the panel, or at the top when the panel is
        /// empty. Edit and Delete handlers are attached after the view is added.
        /// </summary>
        private void AddTestPointView(NewTestPoints newTestPoint)
        {
            this.testPointSetCount++;
            var view = new TestPointView(newTestPoint.TestPoints, newTestPoint.CustomIdentifierFields)
                           {
                               Name = $"testPointView{this.testPointSetCount}",
                               Left = 0,
                               Top = this.pnlTestPoints.Controls.Count > 0 ? this.pnlTestPoints.Controls[this.pnlTestPoints.Controls.Count - 1].Bottom + 5 : 0,
                               Width = this.pnlTestPoints.Width - 20
        };

            this.pnlTestPoints.Controls.Add(view);
            view.Edit += this.TestPointView_Edit;
            view.Delete += this.TestPointView_Delete;
        }

        /// <summary>
        /// The checks run in order and stop at the first failure. Each check writes errorMessage,
        /// so the message returned comes from the check that failed.
        /// </summary>
        private bool ValidateJob(List<TestPoint> testPointNames, out string errorMessage)
        {
            if (!JobDefinitionValidator.IsJobNameValid(this.txtJobName.Text, out errorMessage)
                || !JobDefinitionValidator.ValidateTestPoints(testPointNames, out errorMessage)
                || !this.ValidateCustomProperties(out errorMessage))
            {
                return false;
            }

            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Passes straight away while collapsed. Otherwise the first text field longer than 43
        /// characters, checked as Company, Customer, LocationA, LocationB, OperatorA, OperatorB,
        /// produces a message naming its label and the limit. Whitespace still counts toward the
        /// length here, even though SetCustomProperties skips whitespace-only values.
        /// </summary>
        private bool ValidateCustomProperties(out string errorMessage)
        {
            errorMessage = string.Empty;

            if (this.lbShowMore.Text == Resources.ShowMore)
            {
                return true;
            }

            if (this.txtCompany.Text.Length > 43)
            {
                errorMessage = string.Format(Resources.Message_CreateJobInvalidCustomPropertyValue, this.lblCompany.Text, 43);
            }
            else if (this.txtCustomer.Text.Length > 43)
            {
                errorMessage = string.Format(Resources.Message_CreateJobInvalidCustomPropertyValue, this.lblCustomer.Text, 43);
            }
            else if (this.txtLocationA.Text.Length > 43)
            {
                errorMessage = string.Format(Resources.Message_CreateJobInvalidCustomPropertyValue, this.lblLocationA.Text, 43);
            }
            else if (this.txtLocationB.Text.Length > 43)
            {
                errorMessage = string.Format(Resources.Message_CreateJobInvalidCustomPropertyValue, this.lblLocationB.Text, 43);
            }
            else if (this.txtOperatorA.Text.Length > 43)
            {
                errorMessage = string.Format(Resources.Message_CreateJobInvalidCustomPropertyValue, this.lblOperatorA.Text, 43);
            }
            else if (this.txtOperatorB.Text.Length > 43)
            {
                errorMessage = string.Format(Resources.Message_CreateJobInvalidCustomPropertyValue, this.lblOperatorB.Text, 43);
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }    
}
