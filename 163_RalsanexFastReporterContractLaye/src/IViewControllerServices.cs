using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using DevComponents.DotNetBar;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// Defines Interface to have common UI Controller across all plugs and main applications.
    /// </summary>
    public interface IViewControllerServices
    {
        /// <summary>
        /// Build the pages for the given measurement as tabpages.
        /// </summary>
        /// <param name="measurements">List of measurements for which pages to be built.</param>
        /// <returns>Tabpages built.</returns>
        List<TabPage> BuildPages(List<IMeasurement> measurements, ITabPage page);

        /// <summary>
        /// Gets the ContextMenu of the measurement window for the measurements.
        /// </summary>
        /// <param name="measurements">List of Measurements for which context menu to be prepared.</param>
        /// <returns>ContextMenu of the measurement window for the measurements.</returns>
        List<ContextMenuStrip> GetMeasurementWindowContextMenu(List<IMeasurement> measurements);

        /// <summary>
        /// Gets the ContextMenu of the File window for the measurements.
        /// </summary>
        /// <param name="measurements">List of Measurements for which context menu to be prepared.</param>
        /// <returns>ContextMenu of the File window for the measurements.</returns>
        List<ToolStripMenuItem> GetFileWindowContextMenu(List<IMeasurement> measurements);

        /// <summary>
        /// Gets the Image controls for the result section for the measurements.
        /// </summary>
        /// <param name="measurements">List of Measurements for which Image controls to be prepared.</param>
        /// <param name="keepZoomed">Defines whether to keep zoomed or not.</param>
        /// <returns>Image controls prepared for the measurements.</returns>
        Control GetImage(List<IMeasurement> measurements, bool keepZoomed);

        /// <summary>
        /// Activates the measurement in the result section to be the active tab.
        /// </summary>
        void ActivateMeasurementTab();

        /// <summary>
        /// Gets the toolstrips required for the layout application.
        /// </summary>
        /// <returns>List of toolstrips.</returns>
        /// <param name="applicationLaunchesForFirstTime">Defines whether its the first launch of the application.</param>
        List<ToolStrip> GetToolStrips(bool applicationLaunchesForFirstTime);

        /// <summary>
        /// Method to chenage the application color settings.
        /// </summary>
        /// <param name="sender">SystemEvents</param>
        /// <param name="e">EventArgs</param>
        void GlobalSettingChange(object sender, EventArgs e);

        /// <summary>
        /// Update Ribbon Controls to the main form's ribbon strip.
        /// </summary>
        /// <param name="toolStripControls">Controls to the ribbon.</param>
        /// <param name="measurements">List of measurements for which UI needs to be updated and refreshed.</param>
        void UpdateMainFormRibbonControls(ArrayList toolStripControls, List<IMeasurement> measurements);

        /// <summary>
        /// Add Evernt handler for the new config file button control.
        /// </summary>
        /// <param name="configButton">New config file button control.</param>
        void AddNewConfigFileEventHandler(ButtonItem configButton);

        /// <summary>
        /// Updates UI after the result treeview has been modified.
        /// </summary>
        /// <param name="modifiedField">Field that has been modified</param>
        /// <returns>List of tab pages updated.</returns>
        List<TabPage> UpdateResultData(Field modifiedField);

        /// <summary>
        /// Updates Graph window context menu on modified by the client of this interface.
        /// </summary>
        void UpdateGraphWindowContextMenu();

        /// <summary>
        /// Saves data of the toolstrip to be retained across all layouts and invokations.
        /// </summary>
        void SaveToolStripData();

        /// <summary>
        /// Restore all toolstip required for the application.
        /// </summary>
        void ReStoreToolStripData();

        /// <summary>
        /// Gets and Sets the Dock Form size, width and location.
        /// </summary>
        Rectangle DockFormSizeAndLocation { get; set; }

        /// <summary>
        /// Refreshes measurements to show the updated data for measurements after ids in identifiers has been modified.
        /// </summary>
        void RefreshAfterIdentifiersUpdated();

        /// <summary>
        /// Clears Grid tab and other  after any selection has been changed.
        /// </summary>
        void ClearAfterSelectionChanged();

        /// <summary>
        /// Defines whether the selection supports main measurement selection or not.
        /// </summary>
        bool IsMainMeasurementSupported { get; }

        /// <summary>
        /// Defines whether the selection supports reference measurement selection or not.
        /// </summary>
        bool IsReferenceMeasurementSupported { get; }

        /// <summary>
        /// Displays dialog to choose Main Measurement if available.
        /// </summary>
        void ShowMainMeasurementDialog();


        /// <summary>
        /// Displays dialog to choose Reference Measurement if available.
        /// </summary>
        void ShowReferenceMeasurementDialog();

        /// <summary>
        /// Defines whether the plug wants to handle the activity bar or not.
        /// In case of default activity bar generation, window management,  client will override and set false
        /// In case of custome activity bar genration, window management wiil override and set true.
        /// </summary>
        bool HandleActivityBarByPlug { get; }


        /// <summary>
        /// Gets the ribbon tab support for the given plug.
        /// </summary>
        /// <returns>The ribbon tab supported.</returns>
        RibbonTabInfo GetRibbonTab();
        /// <summary>
        /// Super-tab counterpart of GetRibbonTab. The returned info carries the tab, its panel and
        /// the index to insert at, and raises FieldModified when a field on the tab is edited.
        /// Every plug contributes through this interface: the pages, context menus, images and
        /// toolstrips it builds are placed by the main application. Whether the plug manages the
        /// activity bar itself is decided by HandleActivityBarByPlug. Main and reference
        /// measurement dialogs should only be shown when the matching IsMainMeasurementSupported or
        /// IsReferenceMeasurementSupported flag is true. Toolstrip data saved here is restored with
        /// ReStoreToolStripData across layouts. UpdateResultData returns the tab pages rebuilt
        /// after a field change, so callers can swap them into the result section.
        /// </summary>
        SuperTabInfo GetSuperTab();

        /// <summary>
        /// Will call Displayinternal structure dialog.
        /// </summary>
        void ShowFileInternalStructure();
    }
}
