/*
 * Builds a report-template picker on top of SelectFile by hiding templates and folders according
 * to product mode, OEM and application settings. LoadTemplateList gets the shared ReportSettings,
 * application settings and FeatureController from FastReporterHaServices. It lowercases every name
 * to hide, appends them to the inherited ExclusionList, and then calls SetData with the template
 * root, the file pattern and the template to preselect. Setting ExtendSupportedTemplates reloads
 * the list and reorganizes it with the tree events detached.
 */
using Ralsanex.FastReporter.Common.UI.Controls.FolderExplorer;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.ReportingServices.Settings;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ProductManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices.UI
{
    public class SpecializedSelectFile : SelectFile
    {
        private IContainer components;
        readonly FastReporterHaServices fastReporterHaService;
        private ReportSettings reportSetting;
        private string extendSupportedTemplates = "*.rpt";

        public string ExtendSupportedTemplates
        {
            get => extendSupportedTemplates;
            set
            {
                extendSupportedTemplates = value;
                // The tree events are detached for the reload and reorganize steps and attached
                // again afterwards, so those handlers do not run while the tree is rebuilt.
                DeRegisterTreeEvents();
                LoadTemplateList();
                OrganizeReportTemplates();
                RegisterTreeEvents();
            }
        }


        public SpecializedSelectFile()
        {
            InitializeComponent();
            // The service must be assigned before LoadTemplateList runs, because that method reads
            // every dependency through this field.
            fastReporterHaService = FastReporterHaServices.CreateInstance();
            LoadTemplateList();
        }

        private void LoadTemplateList()
        {
            // The settings are read again on each load, so a reload picks up the current template
            // path for preselection.
            reportSetting = fastReporterHaService.GetService<ReportSettings>();
            List<string> exlusionList = new List<string>();
            var appSettings = fastReporterHaService.GetService<ContractLayer.IApplicationSetting>();

            var fc = fastReporterHaService.GetService<FeatureController>();
            // In Manual_Test_Software mode, the Data Export entry and a fixed set of template
            // files are hidden in addition to the entries hidden in every mode.
            if (fc.Mode == ProductManagement.Enums.ApplicationMode.Manual_Test_Software)
            {
                exlusionList.Add("Data Export".ToLower());

                exlusionList.Add("OTDR Cable Event Loss (20).rpt".ToLower());
                exlusionList.Add("OTDR Cable Report.rpt".ToLower());
                exlusionList.Add("Fiber Characterization.rpt".ToLower());
                exlusionList.Add("Duplicated Measurements.rpt".ToLower());
                exlusionList.Add("OTDR + FIP.rpt".ToLower());
                exlusionList.Add("iOLM + FIP.rpt".ToLower());
                exlusionList.Add("Fiber Characterization.xls".ToLower());
                exlusionList.Add("iOLM Fiber Characterization.xls".ToLower());
                if (fc.OemId == 1)//Filtering for one OEM, other OEMs can show all reports
                {
                    exlusionList.Add("Summary".ToLower());
                }
            }
            // This entry is hidden in every mode.
            exlusionList.Add("Universal Sheet.xlsx".ToLower());
            exlusionList.AddRange(GetSupportedFoaAndMeasurements(appSettings));
            ExclusionList.AddRange(exlusionList);
            string selecTemplate = string.Empty;
            // A template is preselected only when the report settings exist and already name one.
            // Otherwise the picker opens with nothing selected.
            if (reportSetting != null && !string.IsNullOrEmpty(reportSetting.TemplateFilePath))
            {
                selecTemplate = reportSetting.TemplateFilePath;
            }
            if (appSettings != null)
            {
                SetData(appSettings.ReportTemplatePath, ExtendSupportedTemplates, false, selecTemplate);
            }
            else
            {
                // With no application settings, the picker uses an empty root and the plain
                // "*.rpt" pattern, and ignores ExtendSupportedTemplates.
                SetData(string.Empty, "*.rpt", false, selecTemplate);
            }
        }
        /// <summary>
        /// Returns the lowercased keys of the disabled FOA entries and the lowercased types of the
        /// disabled measurements. Entries set to true are skipped, and null settings give an empty
        /// list.
        /// </summary>
        private List<string> GetSupportedFoaAndMeasurements(ContractLayer.IApplicationSetting applicationSetting)
        {
            List<string> exlusionList = new List<string>();
            if (applicationSetting != null)
            {


                foreach (var supportedFoa in applicationSetting.SupportedFoa)
                {
                    if (supportedFoa.Value == false)
                    {
                        exlusionList.Add(supportedFoa.Key.ToString().ToLower());
                    }
                }

                foreach (var supportedMeasurement in applicationSetting.SupportedMeasurements)
                {
                    if (supportedMeasurement.Value == false)
                    {
                        exlusionList.Add(supportedMeasurement.Key.SupportedMeasurementType.ToLower());
                        // This check uses the original casing, so only the exact type "OLTS" also
                        // hides the Certification entry.
                        if (supportedMeasurement.Key.SupportedMeasurementType.Equals("OLTS"))
                        {
                            exlusionList.Add("Certification".ToLowerInvariant());
                        }
                    }
                }
            }
            return exlusionList;
        }
        /// <summary>
        /// Lowercases each name from the ReportFolderInclusionList application setting and appends
        /// it to the list the caller passes in.
        /// </summary>
        private void AddRequiredFolderToInclusionList(List<string> inclusionFolderList)
        {
            foreach (var folderName in Properties.Settings.Default.ReportFolderInclusionList)
            {
                inclusionFolderList.Add(folderName.ToLower());
            }
        }
        #region Overides
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets SelectFile
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Components Designer
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
