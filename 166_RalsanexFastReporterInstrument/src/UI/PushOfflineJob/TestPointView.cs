using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Instrument.Model;
using Ralsanex.FastReporter.Instrument.Properties;

namespace Ralsanex.FastReporter.Instrument.UI.PushOfflineJob
{
    /// <summary>
    /// One set of test points added to a new job: its count, first and last names and the identifiers it was made
    /// with, and Edit / Delete links that the create job dialog handles.
    /// </summary>
    internal sealed class TestPointView : UserControl
    {
        private readonly Label lblSummary;

        public event EventHandler Edit;
        public event EventHandler Delete;

        public List<TestPoint> TestPoints { get; private set; }
        public List<Field> CustomIdentifierFields { get; private set; }

        public TestPointView(List<TestPoint> testPoints, List<Field> customIdentifierFields)
        {
            Height = 44;
            BorderStyle = BorderStyle.FixedSingle;
            lblSummary = new Label { AutoSize = false, Location = new Point(4, 4), Size = new Size(Width - 110, 36), Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
            var lnkEdit = new LinkLabel { Text = "Edit", AutoSize = true, Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(Width - 100, 4) };
            var lnkDelete = new LinkLabel { Text = Resources.Delete, AutoSize = true, Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(Width - 55, 4) };
            lnkEdit.LinkClicked += (s, e) => Edit?.Invoke(this, EventArgs.Empty);
            lnkDelete.LinkClicked += (s, e) => Delete?.Invoke(this, EventArgs.Empty);
            Controls.Add(lblSummary);
            Controls.Add(lnkEdit);
            Controls.Add(lnkDelete);
            Update(testPoints, customIdentifierFields);
        }

        public void Update(List<TestPoint> testPoints, List<Field> customIdentifierFields)
        {
            TestPoints = testPoints;
            CustomIdentifierFields = customIdentifierFields;
            string range = testPoints.Count == 0 ? string.Empty
                : testPoints.Count == 1 ? testPoints[0].Name
                : testPoints[0].Name + " ... " + testPoints[testPoints.Count - 1].Name;
            string identifiers = customIdentifierFields != null && customIdentifierFields.Count > 0
                ? "\n" + string.Join(", ", customIdentifierFields.Select(field => field.Caption))
                : string.Empty;
            lblSummary.Text = string.Format(Resources.TotalCount, testPoints.Count) + "   " + range + identifiers;
        }
    }
}
