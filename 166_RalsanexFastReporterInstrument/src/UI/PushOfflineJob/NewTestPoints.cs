using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Instrument.Classes.PushJob.TestPointGenerator;
using Ralsanex.FastReporter.Instrument.Model;
using Ralsanex.FastReporter.Instrument.Properties;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.Instrument.UI.PushOfflineJob
{
    /// <summary>
    /// This hte add new test points/jobs dialog, its used both when creating a new job
    /// or when adding new test points to an existing job
    /// </summary>
    internal sealed partial class NewTestPoints : BaseForm
    {
        #region Members

        /// <summary>
        /// Used to remember the starting value of when the from textbox was changed
        /// </summary>
        private string previousFromValue = string.Empty;

        /// <summary>
        /// List of created test point names
        /// </summary>
        private List<string> testPointNames = new List<string>();

        #endregion

        #region Properties

        /// <summary>
        /// Get the created test points list
        /// </summary>
        public List<TestPoint> TestPoints { get; private set; } = new List<TestPoint>();

        /// <summary>
        /// Get the list of custom identifiers, only populates when a custom identifier has been selected
        /// </summary>
        public List<Field> CustomIdentifierFields { get; private set; } = new List<Field>();

        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="testPoints">Existing test points, one should only specify this when trying to add test points on an existing job</param>
        /// <param name="customIdentifierFields">Existing custom identifier fields , one should only specify this when trying to add test points on an existing job</param>
        public NewTestPoints(List<TestPoint> testPoints = null, List<Field> customIdentifierFields = null)
        {
            InitializeComponent();

            if (testPoints != null)
            {
                TestPoints = testPoints;
                // A null field list is treated as empty, so the Load handler and grid setup can
                // read Count without a null check.
                CustomIdentifierFields = customIdentifierFields ?? new List<Field>();
                if (CustomIdentifierFields.Count == 0)
                {
                    // Seeds the names from the existing fixed-identifier job, so the Add button
                    // state and the restored range start from the current points.
                    testPointNames = TestPoints.Select(tp => tp.Name).ToList();
                }
            }

            InitializeCustomIdentifierGrid();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Default Load handler
        /// </summary>
        private void NewTestPoints_Load(object sender, EventArgs e)
        {
            // Only an existing job without custom identifiers reopens in fixed mode with its first
            // and last names. New jobs and custom-identifier jobs keep the designer default of
            // custom mode.
            if (TestPoints.Count == 0 || CustomIdentifierFields.Count > 0)
            {
                return;
            }

            rbFixedIdentifiers.Checked = true;
            // Detached while the existing range is restored, so setting From does not overwrite To
            // through the sync rule in TxtFrom_TextChanged. To is then set and regenerates the
            // names and the preview itself.
            txtFrom.TextChanged -= TxtFrom_TextChanged;
            txtFrom.Text = TestPoints[0].Name;
            txtTo.Text = TestPoints[TestPoints.Count - 1].Name;
            txtFrom.TextChanged += TxtFrom_TextChanged;
        }

        /// <summary>
        /// Event handle on fixed identifiers radio button check change
        /// </summary>
        private void RbFixedIdentifiers_CheckedChanged(object sender, EventArgs e)
        {
            gbFixedIdentifier.Visible = rbFixedIdentifiers.Checked;
            EnableDisableAddButton();
        }

        /// <summary>
        /// Event handler on From Textbox change event
        /// </summary>
        private void TxtFrom_TextChanged(object sender, EventArgs e)
        {
            // Keeps To in step with From while the user has not typed a separate To value. Once To
            // differs from the last From, it is left alone.
            if (string.IsNullOrEmpty(txtTo.Text) || txtTo.Text == previousFromValue)
            {
                txtTo.Text = txtFrom.Text;
            }
            previousFromValue = txtFrom.Text;
            UpdateTestPointPreview();
            EnableDisableAddButton();
        }

        /// <summary>
        /// Event handler on the To textbox
        /// </summary>
        private void TxtTo_TextChanged(object sender, EventArgs e)
        {
            UpdateTestPointPreview();
            EnableDisableAddButton();
        }

        /// <summary>
        /// Event handler for Auto Iidentifier grid field edit
        /// </summary>
        private void CustomAutoIdentifierGrid_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            // Add is enabled only if at least one row has a caption other than None. Both the
            // localized and the literal "None" are checked, because the designer list uses the
            // literal.
            btnAdd.Enabled = customAutoIdentifierGrid.GetAutoIdentifiersSequence().Keys.Any(field => field.Caption != CommonResources.None && field.Caption != "None");
        }

        /// <summary>
        /// Event handler for Add button click
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            // Each click starts a fresh list, so the dialog returns only the points created by
            // this submission.
            TestPoints = new List<TestPoint>();
            if (rbFixedIdentifiers.Checked)
            {
                CreateTestPointsUsingFixedIdentifiers();
                return;
            }

            CreateTestPointsUsingCustomIdentifiers();
        }

        #endregion

        #region Methods

        /// <summary>
        /// To update the test point preview textbox
        /// </summary>
        private void UpdateTestPointPreview()
        {
            try
            {
                // If generation throws, the list stays cleared. The count label then shows 0, and
                // Add stays disabled in fixed mode.
                testPointNames.Clear();
                testPointNames = TestPointGeneration.GenerateTestPointNames(txtFrom.Text, txtTo.Text);
                SetPreview();
            }
            catch
            {
                // Any generation failure is shown as the invalid-entries text, with the heading
                // highlighted in red.
                rtbPreview.Text = Resources.InvalidEntriesMessage + "\r\n\r\n" + Resources.InvalidEntriesDetails;
                rtbPreview.Find(Resources.InvalidEntriesMessage);
                rtbPreview.SelectionColor = Color.Red;
            }

            lblPreview.Text = string.Format(Resources.TotalCount, testPointNames.Count);
        }

        /// <summary>
        /// Enables/Disable Add button
        /// </summary>
        private void EnableDisableAddButton()
        {
            // Custom mode always enables Add here. Fixed mode needs between 1 and 1000 generated
            // names, matching the cap warned about in the preview.
            btnAdd.Enabled = rbCustomIdentifier.Checked || (testPointNames.Count > 0 && testPointNames.Count <= 1000);
        }

        /// <summary>
        /// Creates preview string of the created test point label
        /// </summary>
        private void SetPreview()
        {
            rtbPreview.Clear();
            if (testPointNames.Count == 0)
            {
                return;
            }

            if (testPointNames.Count == 1)
            {
                rtbPreview.Text = testPointNames[0];
                return;
            }

            rtbPreview.Text = Resources.First + "\t" + testPointNames[0] + "\n";
            // Head of the preview: up to two names after the first, and never the last one, which
            // is written separately below. With 4 names this writes indices 1 and 2, and the tail
            // loop then adds nothing.
            for (int i = 1; i < 3 && i < testPointNames.Count - 1; i++)
            {
                rtbPreview.Text += "\t" + testPointNames[i] + "\n";
            }

            // The ellipsis appears only when names are left out. With 6 or fewer names, the head
            // and tail loops together cover every index, so nothing is skipped.
            if (testPointNames.Count > 6)
            {
                rtbPreview.Text += "\t...\n";
            }

            // Fills the slots between the head and the last name. The start is at least 3, so it
            // never overlaps the head loop, and it is at most Count - 3. For 10 names it shows
            // indices 7 and 8; for 5 names it shows only index 3.
            for (int i = Math.Max(testPointNames.Count - 3, 3); i < testPointNames.Count - 1; i++)
            {
                rtbPreview.Text += "\t" + testPointNames[i] + "\n";
            }

            if (testPointNames.Count > 1)
            {
                rtbPreview.Text += Resources.Last + "\t" + testPointNames[testPointNames.Count - 1];
            }

            // The preview is still built for an oversized range so the user can see the endpoints.
            // The warning goes on top, and the Add button stays disabled above this same cap.
            if (testPointNames.Count > 1000)
            {
                string maxCountMessage = string.Format(Resources.Preview_TooManyTestPoints, 1000);
                rtbPreview.Text = maxCountMessage + "\n\n" + rtbPreview.Text;
                rtbPreview.Find(maxCountMessage);
                rtbPreview.SelectionColor = Color.Red;
            }
        }

        /// <summary>
        /// To initialize the custom identifier grid
        /// </summary>
        private void InitializeCustomIdentifierGrid()
        {
            SetCustomIdentifierGridData();

            customAutoIdentifierGrid.ShowOrHideSelectColumn(false);
            customAutoIdentifierGrid.MakeCaptionsEditable();
            customAutoIdentifierGrid.MakeReadOnly(false);
        }

        /// <summary>
        /// To set the grid data by creating a custom identifier grouup
        /// </summary>
        private void SetCustomIdentifierGridData()
        {
            GroupCollection groups = new GroupCollection();
            FieldCollection fieldCollection =
                CustomIdentifierFields.Count > 0 ? FillCustomIdentifierFields() : CreateCustomIdentifierFields();
            Group group = new Group(CommonResources.Identifiers, fieldCollection);
            groups.Add(group);
            Groups dataCustomIdentifiers = new Groups(CommonResources.Identifiers, groups);
            customAutoIdentifierGrid.SetData(dataCustomIdentifiers, true, false);
        }

        /// <summary>
        /// To create a list of custom identifiers to be displayed in the grid
        /// </summary>
        /// <returns> The list of custom identifier fields </returns>
        private static FieldCollection CreateCustomIdentifierFields()
        {
            List<string> captions = new List<string> { "Port", "Panel", "Rack", "Room", "Building" };
            List<string> values = new List<string> { "Port_", "Pa_123", "Ra_123", "Ro_123", "Bu_123" };

            FieldCollection fields = new FieldCollection();
            // Only the first row starts enabled, as Port ranging from 1 to 144. The other four
            // rows start disabled with a range of 1 to 1.
            CustomIdentifierField fixedIdentifier = new CustomIdentifierField("Identifiers0",
                captions[0], values[0], true, "1", "144", 1, true, true)
            {
                IsReadOnly = false,
                MaximumSupportedCharacters = 25
            };

            fields.Add(fixedIdentifier);
            for (int index = 1; index < 5; index++)
            {
                CustomIdentifierField identifierField = new CustomIdentifierField("Identifiers" + index,
                    captions[index], values[index], false, "1", "1", 1, true, true)
                {
                    IsReadOnly = false,
                    MaximumSupportedCharacters = 25
                };
                fields.Add(identifierField);
            }

            return fields;
        }

        /// <summary>
        /// Fills the custom identifier fields with the selected sequence, the remaining rows up to five are filled with empty identifiers
        /// </summary>
        /// <returns>The list of custom identifier fields</returns>
        private FieldCollection FillCustomIdentifierFields()
        {
            FieldCollection fields = new FieldCollection();
            foreach (var field in CustomIdentifierFields)
            {
                fields.Add(field);
            }

            // Pads the grid to five rows with None entries, matching the row count of a new job.
            for (int index = fields.Count; index < 5; index++)
            {
                CustomIdentifierField identifierField = new CustomIdentifierField("Identifiers" + index,
                    CommonResources.None, string.Empty, false, "1", "1", 1, true, true)
                {
                    IsReadOnly = false,
                    MaximumSupportedCharacters = 25
                };
                fields.Add(identifierField);
            }

            return fields;
        }

        /// <summary>
        /// To create the test points using the fixed Identifiers selection
        /// </summary>
        private void CreateTestPointsUsingFixedIdentifiers()
        {
            // Fixed-identifier points carry no custom fields, so any fields from an earlier job
            // are dropped.
            CustomIdentifierFields.Clear();
            foreach (var name in testPointNames)
            {
                TestPoints.Add(new TestPoint { TestId = Guid.NewGuid(), Name = name });
            }
        }

        /// <summary>
        /// Creates the test points using custom identifiers
        /// </summary>
        private void CreateTestPointsUsingCustomIdentifiers()
        {
            if (customAutoIdentifierGrid.ErrorSequence.ContainsValue(true))
            {
                // Resets the OK result from the Add button so the dialog stays open while the
                // sequence has errors.
                DialogResult = DialogResult.None;
                MessageBox.Show(this, Resources.SequenceErrorMessage, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var customIdentifierFields = customAutoIdentifierGrid.GetAutoIdentifiersSequence();
            // Recorded before generation, so the caller receives the chosen fields along with the
            // points.
            CustomIdentifierFields = customIdentifierFields.Keys.ToList();
            int totalTestPoints;
            List<AutoIdentifierSequenceGenerator> sequenceList =
                TestPointGeneration.GetAutoIdentifierSequenceGenerators(out totalTestPoints, customIdentifierFields);

            CreateTestPointsUsingAutoIdentifierGenerators(sequenceList, totalTestPoints);
        }

        /// <summary>
        /// Creates test points using Custom Identifiers
        /// </summary>
        /// <param name="sequenceList"> Selected custom identifier list sequence generation</param>
        /// <param name="totalTestPoints"> Total test points to be created</param>
        private void CreateTestPointsUsingAutoIdentifierGenerators(List<AutoIdentifierSequenceGenerator> sequenceList,
            int totalTestPoints)
        {
            // Returns early because the do-while below would otherwise add one point even when the
            // total is zero.
            if (totalTestPoints == 0)
            {
                return;
            }

            // Builds one name from the generators' current values, then advances them, until the
            // requested total is reached.
            do
            {
                (Dictionary<string, string> identifierList, StringBuilder testPointNameBuilder) =
                    TestPointGeneration.GetTestPointNameAndIdentifiers(sequenceList);
                TestPoints.Add(new TestPoint { TestId = Guid.NewGuid(), Name = testPointNameBuilder.ToString(), Identifiers = identifierList });
                AutoIdentifierSequenceGenerator.IncrementIdentifierList(sequenceList);
            }
            while (TestPoints.Count < totalTestPoints);
        }

        #endregion
    }
}
