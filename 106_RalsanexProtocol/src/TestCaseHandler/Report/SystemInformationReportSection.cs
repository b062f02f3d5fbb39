/*
 * Builds the system information part of a report as a table with two columns, label and value. The
 * constructor fetches the module inventory page model with instance number 1 and calls Update on
 * it. It then fills a nested section from that model's module manifest and from the application's
 * product manifest. Each label comes from a string table or from a page model element's Label,
 * followed by a colon. Where a matching element exists, the value cell takes that element's
 * display state.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.ModuleInventory.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    public sealed class SystemInformationReportSection : ReportSection
    {
        /// <summary>
        /// Appended to every label in column 0, so a label X is shown as "X:".
        /// </summary>
        private const string SEPRATOR = ":";
        private readonly ModuleInventoryPageModel m_moduleInventoryPageModel;

        public SystemInformationReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            Title = Services.Globalization.GetString( LanguageModuleInventory.ID, "ModuleInventory.Title.SystemInformation" );

            //Get Module Information
            PageModelID id = new PageModelID(typeof(ModuleInventoryPageModel), 1);
            m_moduleInventoryPageModel = (ModuleInventoryPageModel)(object)PageModelProvider.GetPageModel(id);
            // Update runs before any value is read so the table uses current inventory data. The
            // rows are built only here in the constructor, so later changes to the model do not
            // reach this section.
            m_moduleInventoryPageModel.Update();

            AddReportSectionModuleInformation();
        }

        private void AddReportSectionModuleInformation()
        {
            IProtocolModuleManifest instrumentManifest = m_moduleInventoryPageModel.ModuleManifest;
            IProtocolProductManifest productManager = Services.ApplicationInfo.ProductManifest;

            ReportSection reportModuleInformation = new ReportSection(Services);
            // The table has 7 rows and 2 columns. Exactly seven rows are filled below (indices 0
            // to 6), so adding a row needs this count raised.
            ReportTable table = new ReportTable(Services, 7, 2, false, false);

            int row = 0;

            //Product Name
            table[row][0] = new ReportTableRowItem(LanguageApplication.SystemInformation_ProductName + SEPRATOR);
            table[row][1] = new ReportTableRowItem(instrumentManifest.Name);
            table[row].State = EObjectState.ObjectStateEditable;
            row++;

            //Application Version
            table[row][0] = new ReportTableRowItem(LanguageApplication.SystemInformation_Version + SEPRATOR);
            table[row][1] = new ReportTableRowItem(
                string.Format("{0} {1}", productManager.Name, productManager.BaselinePackageVersionString));
            table[row].State = EObjectState.ObjectStateEditable;
            row++;

            //Module Description
            table[row][0] = new ReportTableRowItem(m_moduleInventoryPageModel.ModuleShortName.Label + SEPRATOR);
            table[row][1] = new ReportTableRowItem(instrumentManifest.ModelName);
            // The element's display state is cast numerically to EObjectState, so the value only
            // keeps its meaning where both enums use the same numbers.
            table[row][1].State = (EObjectState)(m_moduleInventoryPageModel.ModuleShortName.DisplayState);
            table[row].State = EObjectState.ObjectStateEditable;
            row++;

            //Software Product Number
            table[row][0] = new ReportTableRowItem(m_moduleInventoryPageModel.SoftwareProductVersion.Label + SEPRATOR);
            // The label comes from the page model's SoftwareProductVersion element, but the value
            // is the product manifest's build version.
            table[row][1] = new ReportTableRowItem(productManager.BuildVersion.ToString());
            table[row][1].State = EObjectState.ObjectStateEditable;
            table[row].State = EObjectState.ObjectStateEditable;
            row++;

            //Hardware Revesion
            table[row][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.ModuleDescription.HardwareRevision") + SEPRATOR);
            table[row][1] = new ReportTableRowItem(m_moduleInventoryPageModel.ModuleRevision.Value);
            table[row][1].State = (EObjectState)(m_moduleInventoryPageModel.ModuleRevision.DisplayState);
            table[row].State = EObjectState.ObjectStateEditable;
            row++;

            //Module Serial
            table[row][0] = new ReportTableRowItem(m_moduleInventoryPageModel.ModuleSerial.Label + SEPRATOR);
            table[row][1] = new ReportTableRowItem(instrumentManifest.SerialNumber);
            table[row][1].State = (EObjectState)(m_moduleInventoryPageModel.ModuleSerial.DisplayState);
            table[row].State = EObjectState.ObjectStateEditable;
            row++;

            //Last calibration date
            table[row][0] = new ReportTableRowItem(m_moduleInventoryPageModel.ModuleCalibrationDateTyped.Label + SEPRATOR);
            string calibrationDate;
            // Any exception while reading or formatting the calibration date leaves an empty
            // string, so a missing date does not stop the report from being built.
            try
            {
                calibrationDate = m_moduleInventoryPageModel.ModuleCalibrationDateTyped.Value.ToShortDateString();
            }
            catch (Exception)
            {
                calibrationDate = string.Empty;
            }
            table[row][1] = new ReportTableRowItem(calibrationDate);
            // An empty date marks the cell as not applicable instead of using the element's
            // display state.
            if (string.IsNullOrEmpty(calibrationDate))
            {
                table[row][1].State = EObjectState.ObjectStateUnapplicable;
            }
            else
            {
                table[row][1].State = (EObjectState)(m_moduleInventoryPageModel.ModuleCalibrationDateTyped.DisplayState);
            }
            table[row].State = EObjectState.ObjectStateEditable;

            // The filled table goes into the nested section, and that section is then added as a
            // child of this one.
            reportModuleInformation.AddComponent(table);
            AddComponent(reportModuleInformation);
        }

    }
}
