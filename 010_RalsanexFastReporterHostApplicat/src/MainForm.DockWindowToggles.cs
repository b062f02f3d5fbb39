/*
 * Shows and hides the Measurements, Files, Matched Files and Results dock windows of the main
 * ribbon form when their ribbon checkboxes change, and sets which selection buttons are enabled
 * when the selection popup opens. Each toggle handler looks at where the window's dock container
 * item sits. It may be in a standalone bar registered in dotNetBarManager1 under the item's name,
 * in a floating bar listed in UnDockedBar, or still a tab of barRight. It then shows or hides that
 * bar directly, or hands off to MainDataForm's Show/Hide methods. The flag it passes comes from
 * ShowStatus or HideStatus, which compare barRight's item count with RightBarWindowCheckBoxCount.
 * Most paths end by saving the checkbox state to Settings.Default and recalculating barRight's
 * layout.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.Fastreporter.BL.Tableizers;
using Ralsanex.Fastreporter.BL.TestResults;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Database;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.Kernel;
using Ralsanex.FastReporter.Licensing;
using Ralsanex.FastReporter.Platform;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.Reporter;
using Ralsanex.TestFlow.JobManager.Client;

namespace Ralsanex.FastReporter.HostApplication
{
    internal partial class MainForm : RibbonForm
    {
        #region Methods

        /// <summary>
        /// Handles the Measurements checkbox. Whether it shows or hides depends on
        /// chkBoxMeasurements.Checked, not on the event arguments. The branch is chosen from three
        /// lookups: a floating bar named after the item or after barRight, a manager bar named
        /// after the item, and a floating bar captioned "Measurements". Only the paths that do not
        /// return early save the setting and refresh the layout at the end.
        /// </summary>
        public void chkBoxMeasurements_CheckBoxCheckChanged(object sender, EventArgs e)
        {
            Bar _barObject = null;
            Bar _barObjectToSearch = null;

            // The lookup is skipped when UnDockedBar is null or empty, leaving _barObjectToSearch
            // null. A match on "barRight" means the whole right bar has been floated, not just
            // this item.
            if (UnDockedBar != null && UnDockedBar.Count > 0)
            {
                _barObjectToSearch = UnDockedBar.Where(_ => _.Name == "dockContainerItemMeasurement" || _.Name == "barRight").FirstOrDefault();
            }

            // Indexing Bars by name yields null when no bar has that name. The direct branch runs
            // only if such a bar exists and neither the item nor barRight has been floated.
            var searchedBar = dotNetBarManager1.Bars["dockContainerItemMeasurement"];
            if (searchedBar != null && _barObjectToSearch == null)
            {
                if (chkBoxMeasurements.Checked)
                {
                    if (!this.dockContainerItemMeasurement.Visible)
                        this.dockContainerItemMeasurement.Visible = true;

                    FastReporterHaServices.CreateInstance().GetService<MainForm>().panelDockContainerMeasurement.Visible = true;
                    // Showing the bar, bringing it to front and forcing right-aligned tabs happens
                    // after the item and panel are made visible, so the bar opens with content.
                    searchedBar.Show();
                    searchedBar.BringToFront();
                    searchedBar.DockTabAlignment = eTabStripAlignment.Right;
                    // This return, and the one in the hide branch, skip the Settings save and the
                    // barRight recalculation at the end of the method.
                    return;
                }
                else
                {
                    this.dockContainerItemMeasurement.Visible = false;

                    FastReporterHaServices.CreateInstance().GetService<MainForm>().panelDockContainerMeasurement.Visible = false;
                    searchedBar.Hide();
                    return;
                }
            }
            else
            {
                // The item is no longer a tab of barRight, so it is looked for among the floating
                // bars by caption instead of by name.
                if (!this.barRight.Items.Contains(this.dockContainerItemMeasurement))
                {
                    if (UnDockedBar != null && UnDockedBar.Count > 0)
                    {
                        // The caption is upper-cased before comparing, so "Measurements",
                        // "measurements" and "MEASUREMENTS" all match. The first match wins.
                        _barObject = UnDockedBar.Where(_ => _.Text.ToUpper() == "MEASUREMENTS").FirstOrDefault();
                    }
                    if (_barObject != null)
                    {
                        if (chkBoxMeasurements.Checked)
                        {
                            var wndForm = FastReporterHaServices.CreateInstance().GetService<MeasurementsWindow>();
                            // The Contains check keeps the MeasurementsWindow from being added to
                            // the panel twice when the checkbox is toggled repeatedly. Fill
                            // docking, no border and no autoscroll make it render as embedded
                            // panel content rather than as a separate window.
                            if (!this.panelDockContainerMeasurement.Controls.Contains(wndForm))
                            {
                                this.panelDockContainerMeasurement.Controls.Add(wndForm);
                                wndForm.Dock = DockStyle.Fill;
                                wndForm.FormBorderStyle = FormBorderStyle.None;
                                wndForm.AutoScroll = false;
                                wndForm.Show();
                            }
                            // If the floating bar carries the item's own name, the item's tab is
                            // made visible again. Otherwise the bar is some other floating bar
                            // with that caption, and the show is routed through MainDataForm.
                            if (_barObject.Name == "dockContainerItemMeasurement")
                            {
                                SetRightBarTabVisibleStatus("dockContainerItemMeasurement", true);
                                this.dockContainerItemMeasurement.Visible = true;
                            }
                            else
                            {
                                // The flag is true only when neither the item nor barRight was
                                // found among the floating bars by name.
                                this.fastReporterHaService.GetService<MainDataForm>().ShowMeasurementWindow(_barObjectToSearch == null);
                            }

                            _barObject.Show();
                        }
                        else
                        {
                            _barObject.Hide();
                        }
                    }
                    else
                    {
                        // No floating bar has the caption either, so MainDataForm decides how to
                        // show or hide the window using the count-based flags.
                        if (chkBoxMeasurements.Checked)
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().ShowMeasurementWindow(ShowStatus());
                        }
                        else
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().HideMeasurementWindow(HideStatus());
                        }
                    }
                }
                else
                {
                    // The item is still a tab of barRight, but barRight itself, or a bar named
                    // after the item, is floating.
                    if (_barObjectToSearch != null)
                    {
                        if (chkBoxMeasurements.Checked)
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().ShowMeasurementWindow(ShowStatus());
                        }
                        else
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().HideMeasurementWindow(HideStatus());
                        }
                    }
                    else
                    {
                        if (chkBoxMeasurements.Checked)
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().ShowMeasurementWindow(ShowStatus());

                            // Any exception from selecting the tab is swallowed, so the window is
                            // still shown even if the tab cannot be made current.
                            try
                            {
                                this.barRight.SelectedDockContainerItem = this.dockContainerItemMeasurement;
                            }
                            catch
                            {
                                /*Do Nothing*/
                            }
                        }
                        else
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().HideMeasurementWindow(HideStatus());
                            // After hiding, the first tab of barRight is selected so the hidden
                            // tab does not stay current.
                            this.barRight.SelectedDockTab = 0;
                        }
                    }
                }
            }

            // The saved value lets the next session restore the window's visibility.
            Settings.Default.ViewMeasurementWindow = chkBoxMeasurements.Checked;

            this.barRight.RecalcSize();
            this.barRight.Refresh();

            // The floating bar found by caption also gets its layout recalculated, and barRight
            // switches back to its first tab. Only the Measurements handler does this.
            if (_barObject != null)
            {
                _barObject.RecalcSize();
                _barObject.Refresh();

                this.barRight.SelectedDockTab = 0;
            }
        }

        /// <summary>
        /// Handles the Files checkbox with the same three-way branching as the Measurements
        /// handler. It uses the FilesWindow, the "Files" caption and the
        /// ShowFileWindow/HideFileWindow methods. Unlike that handler, it does not recalculate the
        /// floating bar or reset barRight's selected tab at the end.
        /// </summary>
        public void chkBoxFilesWindow_CheckBoxCheckChanged(object sender, EventArgs e)
        {
            Bar _barObject = null;
            Bar _barObjectToSearch = null;

            if (UnDockedBar != null && UnDockedBar.Count > 0)
            {
                // A match here, on the item's name or on barRight, blocks the direct show/hide
                // path below.
                _barObjectToSearch = UnDockedBar.Where(_ => _.Name == "dockContainerItemFileWindow" || _.Name == "barRight").FirstOrDefault();
            }

            var searchedBar = dotNetBarManager1.Bars["dockContainerItemFileWindow"];
            if (searchedBar != null && _barObjectToSearch == null)
            {
                if (chkBoxFilesWindow.Checked)
                {
                    if (!this.dockContainerItemFileWindow.Visible)
                        this.dockContainerItemFileWindow.Visible = true;

                    FastReporterHaServices.CreateInstance().GetService<MainForm>().panelDockContainerFileWindow.Visible = true;
                    searchedBar.Show();
                    searchedBar.BringToFront();
                    searchedBar.DockTabAlignment = eTabStripAlignment.Right;
                    return;
                }
                else
                {
                    this.dockContainerItemFileWindow.Visible = false;

                    FastReporterHaServices.CreateInstance().GetService<MainForm>().panelDockContainerFileWindow.Visible = false;
                    searchedBar.Hide();
                    return;
                }
            }
            else
            {
                if (!this.barRight.Items.Contains(this.dockContainerItemFileWindow))
                {
                    if (UnDockedBar != null && UnDockedBar.Count > 0)
                    {
                        // The upper-cased caption is compared with "FILES", so "Files" matches.
                        _barObject = UnDockedBar.Where(_ => _.Text.ToUpper() == "FILES").FirstOrDefault();
                    }
                    if (_barObject != null)
                    {
                        if (chkBoxFilesWindow.Checked)
                        {
                            var wndForm = FastReporterHaServices.CreateInstance().GetService<FilesWindow>();
                            // The FilesWindow is added to its panel only once, however often the
                            // checkbox is toggled.
                            if (!this.panelDockContainerFileWindow.Controls.Contains(wndForm))
                            {
                                this.panelDockContainerFileWindow.Controls.Add(wndForm);
                                wndForm.Dock = DockStyle.Fill;
                                wndForm.FormBorderStyle = FormBorderStyle.None;
                                wndForm.AutoScroll = false;
                                wndForm.Show();
                            }

                            if (_barObject.Name == "dockContainerItemFileWindow")
                            {
                                SetRightBarTabVisibleStatus("dockContainerItemFileWindow", true);
                                this.dockContainerItemFileWindow.Visible = true;
                            }
                            else
                            {
                                // The flag is true only when no floating bar named after the item
                                // or barRight exists.
                                this.fastReporterHaService.GetService<MainDataForm>().ShowFileWindow(_barObjectToSearch == null);
                            }

                            _barObject.Show();
                        }
                        else
                        {
                            _barObject.Hide();
                        }
                    }
                    else
                    {
                        if (chkBoxFilesWindow.Checked)
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().ShowFileWindow(ShowStatus());
                        }
                        else
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().HideFileWindow(HideStatus());
                        }
                    }
                }
                else
                {
                    if (_barObjectToSearch != null)
                    {
                        if (chkBoxFilesWindow.Checked)
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().ShowFileWindow(ShowStatus());
                        }
                        else
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().HideFileWindow(HideStatus());
                        }
                    }
                    else
                    {
                        if (chkBoxFilesWindow.Checked)
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().ShowFileWindow(ShowStatus());

                            try
                            {
                                this.barRight.SelectedDockContainerItem = this.dockContainerItemFileWindow;
                            }
                            catch
                            {
                                /*Do Nothing*/
                            }
                        }
                        else
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().HideFileWindow(HideStatus());
                            this.barRight.SelectedDockTab = 0;
                        }
                    }
                }
            }

            // Reached only when the early-return branch above was not taken.
            Settings.Default.ViewFilesWindow = chkBoxFilesWindow.Checked;

            this.barRight.RecalcSize();
            this.barRight.Refresh();
        }

        /// <summary>
        /// Handles the Matched Files checkbox like the other toggles, but the local names are
        /// reversed. barObject holds the floating bar found by name, and barObjectToSearch holds
        /// the one found by the "Matched Files" caption.
        /// </summary>
        public void chkBoxMatchedFilesWindow_CheckBoxCheckChanged(object sender, EventArgs e)
        {
            Bar barObjectToSearch = null;
            Bar barObject = null;

            if (UnDockedBar != null && UnDockedBar.Count > 0)
            {
                barObject = UnDockedBar.Where(o => o.Name == "dockContainerItemMatchedFile" || o.Name == "barRight").FirstOrDefault();
            }

            var searchedBar = this.dotNetBarManager1.Bars["dockContainerItemMatchedFile"];
            // The direct path runs only when the manager has a bar named after the item and no
            // floating bar carries that name or "barRight".
            if (searchedBar != null && barObject == null)
            {
                if (chkBoxMatchedFilesWindow.Checked)
                {
                    if (!this.dockContainerItemMatchedFile.Visible)
                        this.dockContainerItemMatchedFile.Visible = true;

                    FastReporterHaServices.CreateInstance().GetService<MainForm>().panelDockContainerMatchedFile.Visible = true;
                    searchedBar.Show();
                    searchedBar.BringToFront();
                    searchedBar.DockTabAlignment = eTabStripAlignment.Right;
                    return;
                }
                else
                {
                    this.dockContainerItemMatchedFile.Visible = false;

                    FastReporterHaServices.CreateInstance().GetService<MainForm>().panelDockContainerMatchedFile.Visible = false;
                    searchedBar.Hide();
                    return;
                }
            }
            else
            {
                if (!this.barRight.Items.Contains(this.dockContainerItemMatchedFile))
                {
                    if (UnDockedBar != null && UnDockedBar.Count > 0)
                    {
                        // The upper-cased caption must equal "MATCHED FILES", including the space.
                        barObjectToSearch = UnDockedBar.Where(o => o.Text.ToUpper() == "MATCHED FILES").FirstOrDefault();
                    }
                    if (barObjectToSearch != null)
                    {
                        if (chkBoxMatchedFilesWindow.Checked)
                        {
                            var wndForm = FastReporterHaServices.CreateInstance().GetService<MatchedFilesWindow>();
                            if (!this.panelDockContainerMatchedFile.Controls.Contains(wndForm))
                            {
                                this.panelDockContainerMatchedFile.Controls.Add(wndForm);
                                wndForm.Dock = DockStyle.Fill;
                                wndForm.FormBorderStyle = FormBorderStyle.None;
                                wndForm.AutoScroll = false;
                                wndForm.Show();
                            }

                            // If the caption match carries the item's own name, the tab is made
                            // visible. Otherwise ShowMatchedFilesWindow gets false when a bar
                            // named after the item or barRight is floating, and true when none is.
                            // This is the same outcome as the single negated test the other
                            // handlers pass.
                            if (barObjectToSearch.Name == "dockContainerItemMatchedFile")
                            {
                                SetRightBarTabVisibleStatus("dockContainerItemMatchedFile", true);
                                this.dockContainerItemMatchedFile.Visible = true;
                            }
                            else if (barObject != null)
                            {
                                this.fastReporterHaService.GetService<MainDataForm>().ShowMatchedFilesWindow(false);
                            }
                            else
                            {
                                this.fastReporterHaService.GetService<MainDataForm>().ShowMatchedFilesWindow(true);
                            }

                            barObjectToSearch.Show();
                        }
                        else
                        {
                            barObjectToSearch.Hide();
                        }
                    }
                    else
                    {
                        if (chkBoxMatchedFilesWindow.Checked)
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().ShowMatchedFilesWindow(ShowStatus());
                        }
                        else
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().HideMatchedFilesWindow(HideStatus());
                        }
                    }
                }
                else
                {
                    // The item is a tab of barRight, and barRight or a bar named after the item is
                    // floating.
                    if (barObject != null)
                    {
                        if (chkBoxMatchedFilesWindow.Checked)
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().ShowMatchedFilesWindow(ShowStatus());
                        }
                        else
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().HideMatchedFilesWindow(HideStatus());
                        }
                    }
                    else
                    {
                        if (chkBoxMatchedFilesWindow.Checked)
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().ShowMatchedFilesWindow(ShowStatus());

                            try
                            {
                                // Exceptions from selecting the tab are ignored, as in the other
                                // toggles.
                                this.barRight.SelectedDockContainerItem = this.dockContainerItemMatchedFile;
                            }
                            catch
                            {
                                /*Do Nothing*/
                            }
                        }
                        else
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().HideMatchedFilesWindow(HideStatus());
                            this.barRight.SelectedDockTab = 0;
                        }
                    }
                }
            }

            // Saved only on paths that did not return early.
            Settings.Default.ViewMatchedFilesWindow = chkBoxMatchedFilesWindow.Checked;

            this.barRight.RecalcSize();
            this.barRight.Refresh();
        }

        /// <summary>
        /// Works out the flag passed to the MainDataForm Show methods from barRight's item count
        /// and RightBarWindowCheckBoxCount. The result is true when either count is exactly 1,
        /// except when barRight has more than one item and more than one checkbox is counted. For
        /// example, 1 item and 3 checkboxes gives true, 3 items and 1 checkbox gives true, 3 items
        /// and 2 checkboxes gives false, and 0 and 0 gives false.
        /// </summary>
        private bool ShowStatus()
        {
            bool _showStatus = this.barRight.Items.Count == 1 || RightBarWindowCheckBoxCount == 1;
            // This override never changes the result, because the initial expression is already
            // true whenever the checkbox count is 1.
            if (this.barRight.Items.Count > 1 && RightBarWindowCheckBoxCount == 1)
            {
                _showStatus = true;
            }
            if (this.barRight.Items.Count > 1 && RightBarWindowCheckBoxCount > 1)
            {
                _showStatus = false;
            }

            return _showStatus;
        }

        /// <summary>
        /// Works out the flag passed to the MainDataForm Hide methods. It is true only when
        /// barRight has more than one item, at least one checkbox is counted, and the two counts
        /// differ. For example, 3 items and 2 checkboxes gives true, 3 and 3 gives false, and 1
        /// item gives false whatever the count.
        /// </summary>
        private bool HideStatus()
        {
            bool _showStatus = this.barRight.Items.Count > 1 && RightBarWindowCheckBoxCount > 0;
            if (this.barRight.Items.Count == RightBarWindowCheckBoxCount)
            {
                _showStatus = false;
            }

            return _showStatus;
        }

        /// <summary>
        /// Sets the enabled state of the ribbon selection buttons just before the popup opens,
        /// based on the type of PreDockContent. For any other content type nothing is changed, so
        /// the buttons keep their previous state.
        /// </summary>
        private void ribBtnSelection_PopupShowing(object sender, EventArgs e)
        {
            // Validate runs validation on the focused control first, so pending edits are applied
            // before the selection counts are read.
            this.Validate();
            if (PreDockContent is FilesWindow || PreDockContent is IdentifierWindow || PreDockContent is MatchedFilesWindow)
            {
                // The counts always come from the FilesWindow, even when the active content is the
                // Identifier or Matched Files window. Select All and Invert are disabled when no
                // file is open or every open file is already selected.
                if (fastReporterHaService.GetService<FilesWindow>().OpenedFileList.Count == 0 ||
                    fastReporterHaService.GetService<FilesWindow>().OpenedFileList.Count ==
                    fastReporterHaService.GetService<FilesWindow>().SelectedFiles.Count)
                {
                    this.ribBtnSelectAll.Enabled = false;
                    this.ribBtnInvertSelected.Enabled = false;
                }
                else
                {
                    this.ribBtnSelectAll.Enabled = true;
                    this.ribBtnInvertSelected.Enabled = true;
                }
                // The "same date/identifiers/type/pass-fail" buttons are always disabled for the
                // file-related windows.
                this.ribBtnSameDate.Enabled = false;
                this.ribBtnSameIdentifiers.Enabled = false;
                this.ribBtnSameType.Enabled = false;
                this.ribBtnSamePassFailStatus.Enabled = false;
            }
            else if (PreDockContent is MeasurementsWindow)
            {
                // There is no separate empty check here, but 0 open and 0 selected measurements
                // are equal, so an empty list disables the buttons as well.
                if (fastReporterHaService.GetService<MeasurementsWindow>().OpenedMeasurements.Count ==
                    fastReporterHaService.GetService<MeasurementsWindow>().SelectedMeasurements.Count)
                {
                    this.ribBtnSelectAll.Enabled = false;
                    this.ribBtnInvertSelected.Enabled = false;
                }
                else
                {
                    this.ribBtnSelectAll.Enabled = true;
                    this.ribBtnInvertSelected.Enabled = true;
                }
                // The MeasurementsWindow then sets the state of the remaining ribbon items itself.
                fastReporterHaService.GetService<MeasurementsWindow>().EnableDisableContextMenuItemsForRibbon();
            }
        }

        /// <summary>
        /// Handles the Results checkbox. When the Results item is a tab of barRight, the work goes
        /// to ResultWindowDockUnDock. Otherwise the Results window is hosted in its own dock site
        /// and bar.
        /// </summary>
        private void chkBoxResultWindow_CheckBoxCheckChanged(object sender, EventArgs e)
        {
            if (this.barRight.Items.Contains(this.dockContainerItemResult))
            {
                ResultWindowDockUnDock();
            }
            else
            {
                // barResult is read from the MainForm returned by the service registry. It is
                // shown or hidden along with the item.
                var barObject = FastReporterHaServices.CreateInstance().GetService<MainForm>().barResult;

                Bar _barObjectToSearch = null;
                if (UnDockedBar != null && UnDockedBar.Count > 0)
                {
                    // A floating bar named after the item or after barResult takes precedence over
                    // the docked layout in both the show and hide paths.
                    _barObjectToSearch = UnDockedBar.Where(_ => _.Name == "dockContainerItemResult" || _.Name == "barResult").FirstOrDefault();
                }

                if (chkBoxResultWindow.Checked)
                {
                    if (_barObjectToSearch != null)
                    {
                        _barObjectToSearch.Show();
                    }
                    else
                    {
                        try
                        {

                            // The dock site is shown before the ResultWindow is embedded, so the
                            // panel has a visible host.
                            FastReporterHaServices.CreateInstance().GetService<MainForm>().dockSite4.Show();
                            var resultWindow =
                                FastReporterHaServices.CreateInstance().GetService<ResultWindow>();
                            // The ResultWindow is added to the panel only once. Fill docking and
                            // no border embed it in the dock container.
                            if (!this.panelDockContainerResult.Controls.Contains(resultWindow))
                            {
                                this.panelDockContainerResult.Controls.Add(resultWindow);
                                resultWindow.Dock = DockStyle.Fill;
                                resultWindow.FormBorderStyle = FormBorderStyle.None;
                                resultWindow.AutoScroll = false;
                                resultWindow.Show();
                            }
                            // barResult is shown only when the item was hidden, so a window that
                            // is already visible is left as is.
                            if (!this.dockContainerItemResult.Visible)
                            {
                                this.dockContainerItemResult.Visible = true;
                                barObject.Show();
                            }
                            // Page building runs on every show, after the window is in place. Any
                            // exception from it is caught below and reported.
                            UpdateResultWindow(resultWindow);
                        }
                        catch (Exception ex)
                        {
                            // Failures are shown in an error message box captioned with the form's
                            // title, and the checkbox stays checked.
                            MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    if (_barObjectToSearch != null)
                    {
                        _barObjectToSearch.Hide();
                    }
                    else
                    {
                        try
                        {
                            // Exceptions while hiding are swallowed without a message.
                            FastReporterHaServices.CreateInstance().GetService<MainForm>().dockSite4.Hide();
                            if (this.dockContainerItemResult.Visible)
                            {
                                this.dockContainerItemResult.Visible = false;
                                barObject.Hide();
                            }
                        }
                        catch { }
                    }
                }
            }
            // When ResultWindowDockUnDock ran, it has already saved this value. It is written
            // again here with the same checkbox state.
            Settings.Default.ViewResultWindow = chkBoxResultWindow.Checked;
        }

        /// <summary>
        /// Rebuilds the result pages from the measurements currently selected in the
        /// MeasurementsWindow. It uses the UI plugin that supports the selected measurement type.
        /// </summary>
        private void UpdateResultWindow(ResultWindow resultWindow)
        {
            MeasurementsWindow measurementsWindow = fastReporterHaService.GetService<MeasurementsWindow>();
            // With no measurement type selected there is no plugin to ask, so the pages are left
            // unchanged.
            if (string.IsNullOrEmpty(measurementsWindow.SelectedType))
                return;
            FeatureController controller = fastReporterHaService.GetService<FeatureController>();
            // Pages are selected when exactly one measurement is chosen, or in any product mode
            // other than the full product.
            bool shouldSelect = (measurementsWindow.SelectedMeasurements.Count == 1) ||
                                (controller.Mode != FeatureController.RunningMode.Full);
            // The plugin is looked up by the selected type string, and its ViewControllerServices
            // are handed to ViewController.BuildPages along with the selection.
            IUiPlugService uiPlug = fastReporterHaService.GetService<PluginManager>().GetPlugBySupportedMeasurementType(measurementsWindow.SelectedType);
            ViewController.BuildPages(measurementsWindow.SelectedMeasurements, shouldSelect, resultWindow, uiPlug.ViewControllerServices);
        }

        /// <summary>
        /// Shows or hides the Results window when it is a tab of barRight, following the same
        /// floating-bar rules as the other toggles. It then saves the checkbox state and refreshes
        /// barRight's layout.
        /// </summary>
        private void ResultWindowDockUnDock()
        {
            Bar _barObject = null;
            Bar _barObject2 = null;

            if (UnDockedBar != null && UnDockedBar.Count > 0)
            {
                // Only a floated barRight is looked for here, not a bar named after the Results
                // item.
                _barObject2 = UnDockedBar.Where(_ => _.Name == "barRight").FirstOrDefault();
            }

            // This branch runs when the Results item is not a tab of barRight.
            if (!this.barRight.Items.Contains(this.dockContainerItemResult))
            {
                if (UnDockedBar != null && UnDockedBar.Count > 0)
                {
                    // The upper-cased caption must equal "RESULTS".
                    _barObject = UnDockedBar.Where(_ => _.Text.ToUpper() == "RESULTS").FirstOrDefault();
                }
                if (_barObject != null)
                {
                    if (chkBoxResultWindow.Checked)
                    {
                        // A floating bar that carries the item's own name only has its tab made
                        // visible again before it is shown.
                        if (_barObject.Name == "dockContainerItemResult")
                        {
                            SetRightBarTabVisibleStatus("dockContainerItemResult", true);
                        }
                        else if (_barObject2 != null)
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().ShowResultWindow(false);
                        }
                        else
                        {
                            this.fastReporterHaService.GetService<MainDataForm>().HideResultWindow(true);
                        }

                        // The floating bar is shown after the MainDataForm call in every checked
                        // case of this branch.
                        _barObject.Show();
                    }
                    else
                    {
                        _barObject.Hide();
                    }
                }
                else
                {
                    if (chkBoxResultWindow.Checked)
                    {
                        this.fastReporterHaService.GetService<MainDataForm>().ShowResultWindow(ShowStatus());
                    }
                    else
                    {
                        this.fastReporterHaService.GetService<MainDataForm>().HideResultWindow(HideStatus());
                    }
                }
            }
            else
            {
                // barRight itself is floating, so MainDataForm handles the show or hide using the
                // count-based flags.
                if (_barObject2 != null)
                {
                    if (chkBoxResultWindow.Checked)
                    {
                        this.fastReporterHaService.GetService<MainDataForm>().ShowResultWindow(ShowStatus());
                    }
                    else
                    {
                        this.fastReporterHaService.GetService<MainDataForm>().HideResultWindow(HideStatus());
                    }
                }
                else
                {
                    if (chkBoxResultWindow.Checked)
                    {
                        this.fastReporterHaService.GetService<MainDataForm>().ShowResultWindow(ShowStatus());

                        // Unlike the other toggles, selecting the Results tab here is not wrapped
                        // in a try/catch, so an exception from the setter reaches the caller.
                        this.barRight.SelectedDockContainerItem = this.dockContainerItemResult;
                    }
                    else
                    {
                        this.fastReporterHaService.GetService<MainDataForm>().HideResultWindow(HideStatus());
                        // Selecting the first tab keeps the hidden Results tab from staying
                        // current.
                        this.barRight.SelectedDockTab = 0;
                    }
                }
            }

            // Saves the Results visibility before barRight is recalculated and redrawn.
            Settings.Default.ViewResultWindow = chkBoxResultWindow.Checked;
            this.barRight.RecalcSize();
            this.barRight.Refresh();
        }

        #endregion Methods
    }
}
