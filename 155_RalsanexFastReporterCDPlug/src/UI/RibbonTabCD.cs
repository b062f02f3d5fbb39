using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.CDPlug.UI
{
    /// <summary>
    /// The CD plug-in's ribbon tab, as the PMD plug-in's RibbonTabPmd: a settings button that opens the CD
    /// properties dialog, and the coefficient button that shows the dispersion coefficient instead of the
    /// dispersion (CdPmdFileProcessing.Coefficient_Click). The host shows GetRibbonTab() with ribbonPanel1.
    /// </summary>
    public class RibbonTabCD : UserControl
    {
        private readonly RibbonControl ribbonCD = new RibbonControl();
        public RibbonPanel ribbonPanel1 = new RibbonPanel();
        private readonly RibbonBar ribbonBarCDSettings = new RibbonBar();
        private readonly ButtonItem btnCDSettings = new ButtonItem("btnCDSettings", Resource.FastReporterCDPropertiesDialogText);
        private readonly ButtonItem btnCoefficient = new ButtonItem("btnCoefficient", Resource.Coefficient);
        private readonly RibbonTabItem cdRibbonTab = new RibbonTabItem();

        public RibbonTabCD()
        {
            cdRibbonTab.Name = "cdRibbonTab";
            cdRibbonTab.Text = "CD";
            cdRibbonTab.Panel = ribbonPanel1;
            ribbonPanel1.Name = "ribbonPanel1";
            ribbonPanel1.Controls.Add(ribbonBarCDSettings);
            ribbonPanel1.Click += RibbonPanel_Click;
            ribbonBarCDSettings.Name = "ribbonBarCDSettings";
            ribbonBarCDSettings.Text = Resource.AnalysisSettings;
            ribbonBarCDSettings.Items.AddRange(new BaseItem[] { btnCDSettings, btnCoefficient });
            ribbonBarCDSettings.Click += RibbonPanel_Click;
            btnCDSettings.Click += BtnCDSettings_Click;
            btnCoefficient.Click += BtnCoefficient_Click;
            ribbonCD.Controls.Add(ribbonPanel1);
            ribbonCD.Items.Add(cdRibbonTab);
            Controls.Add(ribbonCD);
        }

        /// <summary>
        /// Icons are set again on every call, before the tab is handed out.
        /// </summary>
        public RibbonTabItem GetRibbonTab()
        {
            ShowHideOptions();
            IconManager.UpdateImages(btnCDSettings, "Settings.png",
                PlatformDetectionService.GetInstance().OnPhysicalPc ? IconManager.IconSize.SIZE32x32 : IconManager.IconSize.SIZE16x16);
            return cdRibbonTab;
        }

        /// <summary>
        /// The coefficient button is offered only while the selection holds CD measurements.
        /// </summary>
        internal void ShowHideOptions()
        {
            btnCoefficient.Enabled = CdPmdFileProcessing.GetSelectedMeasurementType() == "CD";
            ChangeCoefficientState();
        }

        internal void ChangeCoefficientState()
        {
            btnCoefficient.Checked = CdPmdFileProcessing.CdPmdPlugSettings.Coefficient;
        }

        private void BtnCDSettings_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
                return;

            using (var cdProperties = new CDProperties())
            {
                cdProperties.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            }
        }

        /// <summary>
        /// As the coefficient item of the CD context menu: toggle, persist, then refresh the views.
        /// </summary>
        private void BtnCoefficient_Click(object sender, EventArgs e)
        {
            CdPmdFileProcessing.CdPmdPlugSettings.Coefficient = !CdPmdFileProcessing.CdPmdPlugSettings.Coefficient;
            CdPmdFileProcessing.CdPmdPlugSettings.Save();
            ChangeCoefficientState();
            CdPmdFileProcessing.SetCoefficient(sender, e);
        }

        private void RibbonPanel_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }
    }
}
