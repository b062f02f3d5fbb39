/*
 * Provides an identification tab page that plugs into the ITabPage contract with the fixed id
 * "Identification" and position 0. UpdateTabPage ignores the measurements passed to it and only
 * clears IsUpdateRequired, which starts true. ScrollToControl is overridden so that focusing a
 * child control does not scroll the page.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication
{
    public class IdentificationTabPage : TabPage , ITabPage
    {
        /// <summary>
        /// Starts true and becomes false on the first UpdateTabPage call; nothing in this class
        /// sets it back to true.
        /// </summary>
        public bool IsUpdateRequired { get; set; } = true;

        public IdentificationTabPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returning the current display location leaves the scroll position unchanged when a child
        /// control gains focus.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return this.DisplayRectangle.Location;
        }

        public string TabPageId { get { return "Identification"; } }

        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            IsUpdateRequired = false;
        }

        #region Dispose and InitializeComponent
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        public int TabPagePosition { get { return 0; } }
    }
}
