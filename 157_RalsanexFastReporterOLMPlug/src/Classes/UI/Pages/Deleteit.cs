/*
 * A Windows Forms tab page that shows a ThresholdsControl built from the repository's service and
 * presents itself to the host through ITabPage with id "temp" at position 4.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.Pages
{
    public class Deleteit : TabPage, ITabPage
    {
        private System.ComponentModel.IContainer components;

        public Deleteit()
        {
            InitializeComponent();
            // Added after InitializeComponent, so the page's AutoScroll setting is already in
            // place when the control joins the page.
            this.Controls.Add(new OtdrOlm.UI.User_Control.ThresholdsControl(ServiceRepository.FastReporterHaService));
        }

        public string TabPageId => "temp";

        public int TabPagePosition => 4;

        public bool IsUpdateRequired { get; set; }

        public void UpdateTabPage(List<IMeasurement> measurements)
        {          
        }

        /// <summary>
        /// The null check covers components, which nothing shown assigns; base.Dispose still runs,
        /// so the page and its child controls are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScroll = true;
            this.Name = "Deleteit";
            this.ResumeLayout(false);
        }
    }
}
