using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.OltsPlug.UserInterface.Pages
{
    /// <summary>
    /// The summary page of the OPM multi-fiber loss measurements (the result window finds it as
    /// "OpmMfSummaryTabpage"): the summary groups each selected measurement builds (link definition, network
    /// application verdicts, fiber type; OpmMfLossSummaryInformation) in a read-only grid.
    /// </summary>
    internal sealed class OpmMfSummaryTabPage : TabPage, ITabPage
    {
        private readonly BaseGrid grdSummary;

        public OpmMfSummaryTabPage(List<IMeasurement> measurements)
        {
            Name = "OpmMfSummaryTabpage";
            Text = Resources.Summary;
            grdSummary = new BaseGrid { Dock = DockStyle.Fill };
            Controls.Add(grdSummary);
            UpdateTabPage(measurements);
        }

        public string TabPageId => "OpmMfSummaryTabpage";

        public int TabPagePosition => 1;

        public bool IsUpdateRequired { get; set; } = true;

        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            var groups = new GroupCollection();
            foreach (IMeasurement measurement in measurements ?? new List<IMeasurement>())
            {
                Groups summary = measurement?.MeasurementData?[Resources.Summary];
                if (summary?.GroupsList == null)
                {
                    continue;
                }
                foreach (Group group in summary.GroupsList)
                {
                    groups.Add(group);
                }
            }

            grdSummary.SetData(new Groups(Resources.Summary, groups), 4, false);
            IsUpdateRequired = false;
        }
    }
}
