using FastReporter.BL.Repository;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Controls;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Bookmark;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Classes.Abstract;
using Ralsanex.FastReporter.ContractLayer.Classes.StatusBar;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Dorlerex;
using Ralsanex.FastReporter.HostApplication.Dialogs;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.DorlerexExchange;
using Ralsanex.FastReporter.HostApplication.DorlerexExchange.Classes;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.FC_Project;
using Ralsanex.FastReporter.HostApplication.FileOperations;
using Ralsanex.FastReporter.HostApplication.Identifier;
using Ralsanex.FastReporter.HostApplication.Plugin;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.Support;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.HostApplication.UIController;
using Ralsanex.FastReporter.HostApplication.VersionDetection;
using Ralsanex.FastReporter.ProductManagement;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.HostApplication.Api;
using Ralsanex.TestFlow.JobManager.Definitions.Sms.User;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using XLSSettingValuesDto = FastReporter.BL.DTO.Admin.XLSSettingValues;

namespace Ralsanex.FastReporter.HostApplication
{
    #region Interface_Members

    internal partial class MainForm
    {


        #region Ribbon_bar_related_operation







        /// <summary>
        /// Dynamically set the Quick Undo/Quick Redo button state based on the item collect from undo history.
        /// </summary>
        internal void SetUndoRedoEnableState()
        {
            // Undo and redo are offered only while the identification tab is the selected page of
            // the result window. On any other tab both buttons stay disabled, whatever the undo
            // history holds.
            ResultWindow window = fastReporterHaService.GetService<ResultWindow>();
            bool identifierSelected = window.SelectedTabPage == window.tabpageIdentification;
            ribBtnQuickUndo.Enabled = identifierSelected && UndoHistory.Instance.CanUndo;
            ribBtnQuickRedo.Enabled = identifierSelected && UndoHistory.Instance.CanRedo;
        }

        /// <summary>
        /// quick undo button action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnQuickUndo_Click(object sender, EventArgs e)
        {
            UndoHistory.Instance.PerformUndo();
        }

        /// <summary>
        /// quick redo button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnQuickRedo_Click(object sender, EventArgs e)
        {
            UndoHistory.Instance.PerformRedo();
        }

        /// <summary>
        /// save project menu click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSaveProject_Click(object sender, EventArgs e)
        {
            // Validate runs validation on the focused control first, so an edit still in progress
            // gets committed before the project is written.
            this.Validate();
            var fc = fastReporterHaService.GetService<FeatureController>();

            // Only the purchased mode saves the project. Every other mode shows the activation
            // dialog instead, and it is told whether the trial has expired.
            if (fc.Mode == FeatureController.CustomerMode.purchased)
            {
                fastReporterHaService.GetService<ProjectHandler>().SaveProject();
            }
            else
            {
                var msgBox = new Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(fc.IstrialExpired, Ralsanex.FastReporter.Common.Properties.Resources.MsgBox_TrialPeriod_Not_Started);
                msgBox.ShowMessage();
            }
        }

        /// <summary>
        /// Save project as menu item click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSaveProjectAs_Click(object sender, EventArgs e)
        {
            this.Validate();
            fastReporterHaService.GetService<ProjectHandler>().SaveProjectAs();
        }

        /// <summary>
        /// Save as project template menu item click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSaveProjectTemplate_Click(object sender, EventArgs e)
        {
            this.Validate();
            fastReporterHaService.GetService<ProjectHandler>().SaveProjectAsTemplate();
        }

        /// <summary>
        /// Save selected files menu item click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSaveSelectedFiles_Click(object sender, EventArgs e)
        {
            this.Validate();
            fastReporterHaService.GetService<FileManager>().SaveSelectedFiles();
        }

        /// <summary>
        /// Save all opened files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSaveAll_Click(object sender, EventArgs e)
        {
            // Stops here when basic mode does not allow the operation. Nothing is validated or
            // saved in that case.
            if (BasicModeSettings.OperationAllowedInBasicMode(fastReporterHaService.GetService<FeatureController>(), true) == false)
            {
                return;
            }

            this.Validate();
            fastReporterHaService.GetService<FileManager>().SaveAllFiles();
            // The project is saved only when none of the opened files is a local job file. If even
            // one is open, only the files themselves are saved.
            if (!fastReporterHaService.GetService<IFileWindowServices>().OpenedFileList.Any(testFile => testFile is BaseLocalJobFile))
            {
                // Called with null arguments. The handler never reads sender or e, and it applies
                // its own purchased-mode check before saving the project.
                ribBtnSaveProject_Click(null, null);
            }
        }

        /// <summary>
        /// Import FC 400 HTML report click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnImportFCProject_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<FcProjectHandler>().ImportFcProject();
        }

        /// <summary>
        /// Import image file menu item click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnImportImageFile_Click(object sender, EventArgs e)
        {
            MessageBox.Show("This functionality to be implemented.", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Export FC 400 project settings in XML format ribbon button action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbnBtnExportFCProjectSettings_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<FcProjectHandler>().ExportFcProject();
        }

        /// <summary>
        /// Export JSON data
        /// </summary>
        private void rbnBtnExportToJson_Click(object sender, EventArgs e)
        {
            new Export().ExportToJson(fastReporterHaService.GetService<FilesWindow>().SelectedFiles);
        }

        /// <summary>
        /// Import FC 400 project settings from XML format ribbon menu item click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbnBtnImportProject_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<FcProjectHandler>().ImportFcProject();
        }

        /// <summary>
        /// Set reference file button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSetReferenceFile_Click(object sender, EventArgs e)
        {
            this.Validate();

            // Acts only when exactly one file is selected. With zero files or several files the
            // click does nothing, and no message is shown.
            if (fastReporterHaService.GetService<FilesWindow>().SelectedFiles.Count == 1)
            {
                // Files of type "JOB" (compared without regard to case) and local job files cannot
                // be the reference. Selecting one of them shows the "operation not allowed"
                // message.
                if (!fastReporterHaService.GetService<FilesWindow>().SelectedFiles[0].FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase)
                    && !(fastReporterHaService.GetService<FilesWindow>().SelectedFiles[0] is BaseLocalJobFile))
                {
                    // This receives the button text as it stands before the toggle below. So the
                    // grid style follows the action the user saw on the button: set the reference,
                    // or clear it.
                    fastReporterHaService.GetService<ViewController>().ApplySetAsRefGridStyle(ribBtnSetReferenceFile.Text);
                    // Repaints the form so the new grid style appears before the button label
                    // changes.
                    this.Refresh();

                    // The label switches between the set and clear captions. This keeps the next
                    // click doing the opposite action. SetReferenceButtonText recomputes the label
                    // from DataPool.ReferenceFile whenever the file menu is validated again.
                    if (ribBtnSetReferenceFile.Text == Resources.SetAsReferenceFile)
                    {
                        ribBtnSetReferenceFile.Text = Resources.ClearReferanceFile;
                    }
                    else
                    {
                        ribBtnSetReferenceFile.Text = Resources.SetAsReferenceFile;
                    }
                }
                else
                {
                    MessageBox.Show(this, Resources.Message_OperationNotAllowed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

        #region Ribbon_support__related_operation

        /// <summary>
        /// options form menu item click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnOption_Click(object sender, EventArgs e)
        {
            if (optionForm != null)
            {
                optionForm.Dispose();
            }
            optionForm = new OptionsForm();
            optionForm.ShowDialog(this);
            this.Validate();
        }

        /// <summary>
        /// activate trial button action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSupportActivateTrail_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// renew trial ribbon button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSupportRenewTrail_Click(object sender, EventArgs e)
        {
            this.Validate();
        }

        /// <summary>
        /// support about visual review action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSupportFR_Click(object sender, EventArgs e)
        {
            this.Validate();
            AboutForm about = new AboutForm();
            about.ShowDialog(this);
            about.Dispose();
        }

        /// <summary>
        /// Launch the Help
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSupportHelp_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<ViewController>().LaunchHelp();
            this.Validate();
        }

        /// <summary>
        /// check for update ribbon click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSupportCheckForUpdate_Click(object sender, EventArgs e)
        {
            this.Validate();
            //If connected to internet
            if (IsConnectedToInternet())
            {
                LatestVersionVerifier latestVersionVerifier = new LatestVersionVerifier();
                latestVersionVerifier.VerifyCurrentVersion(true);
            }
            else
            {
                MessageBox.Show(Resources.Notification_Message, Resources.Notification_Header, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// technical support ribbon button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSupportTechnicalSupport_Click(object sender, EventArgs e)
        {
            this.Validate();
            try
            {
                FeatureController featureController = FastReporterHaServices.CreateInstance().GetService<FeatureController>();
                // The support page depends on OemId. A value of 0 opens one support link and 1
                // opens the other. Any other value opens nothing.
                if (featureController.OemId == 0)
                {
                    Process.Start(Resources.HttpSupport);
                }
                else if (featureController.OemId == 1)
                {
                    Process.Start(Resources.NorrazoHttpSupport);
                }
            }
            catch
            {
                MessageBox.Show(Resources.Message_BrowserIsNotInstalled);
            }
        }

        private void ribBtnSupportAnalyticsData_Click(object sender, EventArgs e)
        {
            AnalyticsDataForm anaytic = new AnalyticsDataForm();
            anaytic.ShowDialog();
        }
        #endregion

        /// <summary>
        /// support data validation for support tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSupport_Click(object sender, EventArgs e)
        {
            this.Validate();
            EnableDisableFileMenu();
        }

        /// <summary>
        /// support data validation for support tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSupport_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            this.Validate();
            EnableDisableFileMenu();
        }

        #region Ribbon_file_tab_click_action
        /// <summary>
        /// exit menu item click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnExit_Click(object sender, EventArgs e)
        {
            this.Validate();
            this.Close();
        }

        /// <summary>
        /// quick save button click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnQuickSave_Click(object sender, EventArgs e)
        {
            this.Validate();
            fastReporterHaService.GetService<FileManager>().SaveSelectedFiles();
        }

        /// <summary>
        /// quick save all button click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnQuickSaveAll_Click(object sender, EventArgs e)
        {
            if (BasicModeSettings.OperationAllowedInBasicMode(fastReporterHaService.GetService<FeatureController>(), true) == false)
            {
                return;
            }

            this.Validate();

            fastReporterHaService.GetService<FileManager>().SaveAllFiles();
            if (!fastReporterHaService.GetService<IFileWindowServices>().OpenedFileList.Any(testFile => testFile is BaseLocalJobFile))
            {
                ribBtnSaveProject_Click(null, null);
            }
        }

        /// <summary>
        /// quick open files button click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnQuickOpenFiles_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<ViewController>().OpenFiles("FAV");
            this.Validate();
        }

        /// <summary>
        /// quick open project action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnQuickOpenProject_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<ViewController>().OpenProject(String.Empty);
            this.Validate();
        }

        /// <summary>
        /// print preveiw ribbon click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnPrintPreview_Click(object sender, EventArgs e)
        {
            this.Validate();
        }

        /// <summary>
        /// print menu item click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnPrintItem_Click(object sender, EventArgs e)
        {
            this.Validate();
            fastReporterHaService.GetService<ViewController>().PrintReport();
        }

        /// <summary>
        /// save as project menu item click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSaveAsProjectAs_Click(object sender, EventArgs e)
        {
            this.Validate();
            fastReporterHaService.GetService<ProjectHandler>().SaveProjectAs();
        }

        /// <summary>
        /// save as project menu button action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSaveAsProjectAsTemplate_Click(object sender, EventArgs e)
        {
            this.Validate();
            fastReporterHaService.GetService<ProjectHandler>().SaveProjectAsTemplate();
        }

        /// <summary>
        /// save as selected files menu button action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnSaveAsSaveSelectedFileAs_Click(object sender, EventArgs e)
        {
            this.Validate();
            fastReporterHaService.GetService<ViewController>().SaveAsSelectedFiles();
        }
        #endregion Ribbon_file_tab_click_action

        #region Ribbon Button Handling
        /// <summary>
        /// occurs when ribbon down button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnUp_Click(object sender, EventArgs e)
        {
            //alter the ribbon bar height
            this.Validate();
            // The button's Tag holds the current state as text. "UP" means the ribbon is expanded
            // and "DOWN" means it is collapsed, so the toggle reads the Tag to decide which way to
            // go.
            ToggleRibbonBarState(ribBtnUp.Tag.ToString());

        }

        /// <summary>
        /// occurs when ribbon downbutton is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribBtnDown_Click(object sender, EventArgs e)
        {
            this.Validate();
            // Setting Expanded also raises ExpandedChanged. That handler stores the state in the
            // settings and updates the up/down button again.
            ribbonFastReporter.Expanded = true;
            ShowHideUpDownButton(true);
        }

        /// <summary>
        /// Caption help button click
        /// </summary>
        /// <param name="sender"> source of the event</param>
        /// <param name="e">event data</param>
        private void ribBtnCaptionHelp_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<ViewController>().LaunchHelp();
            this.Validate();
        }

        private void ribBtnHelp_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<ViewController>().LaunchHelp();
            this.Validate();
        }

        /// <summary>
        /// ribbon expaned state changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribbonFastReporter_ExpandedChanged(object sender, EventArgs e)
        {
            // The saved setting uses the opposite words from the button Tag. An expanded ribbon is
            // stored as "DOWN" while its Tag is "UP". Code that reads RibbonBarState must use this
            // mapping.
            if (ribbonFastReporter.Expanded)
            {
                ShowHideUpDownButton(true);
                Properties.Settings.Default.RibbonBarState = "DOWN";
            }
            else
            {
                ShowHideUpDownButton(false);
                Properties.Settings.Default.RibbonBarState = "UP";
            }
            // Saved on every change, so the collapse state survives a restart even if the
            // application does not close normally.
            Properties.Settings.Default.Save();
        }
        #endregion Ribbon button handle event

        /// <summary>
        /// validates menu items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fileMenuItem_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            this.Validate();
            EnableDisableFileMenu();
        }

        #region click_events_for_animenu
        /// <summary>
        /// ribbon cut button action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCut_Click(object sender, EventArgs e)
        {
            ViewController viewController = fastReporterHaService.GetService<ViewController>();

            if (viewController != null)
            {
                viewController.CutFunction();
            }
        }

        /// <summary>
        /// ribbon copy button action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            ViewController viewController = fastReporterHaService.GetService<ViewController>();

            if (viewController != null)
            {
                viewController.CopyFunction();
            }
        }

        /// <summary>
        /// ribbon paste button action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            ViewController viewController = fastReporterHaService.GetService<ViewController>();

            if (viewController != null)
            {
                viewController.PasteFunction();
            }
        }
        #endregion

        #region Common_fucntions
        /// <summary>
        /// Toggles the ribbon bar state
        /// </summary>
        /// <param name="state">ribbon current state</param>
        private void ToggleRibbonBarState(string state)
        {
            // A state of "UP" means the ribbon is currently expanded, so this branch collapses it.
            // Any other value, including "DOWN", expands it.
            if (state == "UP")
            {
                ribBtnUp.Image = Ralsanex.FastReporter.HostApplication.Properties.Resources.Ribbon_DownSymbol;
                ribBtnUp.Tag = "DOWN";
                ribBtnUp.FixedSize = new Size(12, 12);
                ribbonFastReporter.Expanded = false;
                ShowHideUpDownButton(false);
                return;
            }

            ribBtnUp.Image = Ralsanex.FastReporter.HostApplication.Properties.Resources.Ribbon_UpSymbol;
            ribBtnUp.Tag = "UP";
            ribBtnUp.FixedSize = new Size(12, 12);
            ribbonFastReporter.Expanded = true;
            ShowHideUpDownButton(true);
        }

        /// <summary>
        /// Create MRU item view
        /// </summary>
        /// <param name="item">MRU item name</param>
        /// <returns>Created MRU view.</returns>
        private ButtonItem CreateMruProjectView(string item)
        {
            ButtonItem btnMruView = new ButtonItem
            {
                ForeColor = Color.Black,
                ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText,
                ImagePosition = eImagePosition.Left
            };

            // The text uses DotNetBar markup: the file name goes on the first line and the full
            // path below it in gray. Path.GetFullPath throws for a path with invalid characters or
            // an empty string.
            btnMruView.Text = Path.GetFileName(item) + "<br/><font color=\"Gray\">" + Path.GetFullPath(item) + "</font>";
            // The Tag keeps the raw path. ProjectButton_Click can read it there, apart from the
            // markup in Text.
            btnMruView.Tag = item;
            btnMruView.Image = Ralsanex.FastReporter.HostApplication.Properties.Resources.Icon32;
            btnMruView.RibbonWordWrap = true;
            btnMruView.FixedSize = new Size(300, 50);
            btnMruView.CanCustomize = false;
            btnMruView.Click += new EventHandler(ProjectButton_Click);

            return btnMruView;
        }

        /// <summary>
        ///  Create MRU location view
        /// </summary>
        /// <param name="item">MRU location name</param>
        /// <returns>Created MRU location</returns>
        private ButtonItem CreateMruLocationView(string item)
        {
            ButtonItem btnMruView = new ButtonItem
            {
                ForeColor = Color.Black,
                ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText,
                ImagePosition = eImagePosition.Left
            };

            // LastIndexOf returns -1 when the string has no backslash. The +1 then makes Substring
            // start at 0, so the whole string is shown as the name.
            btnMruView.Text = item.Substring(item.LastIndexOf('\\') + 1) + "<br/><font color=\"Gray\">" + Path.GetFullPath(item) + "</font>";
            btnMruView.Tag = item;
            btnMruView.Image = Ralsanex.FastReporter.HostApplication.Properties.Resources.OpenExistingPlace;
            btnMruView.RibbonWordWrap = true;
            btnMruView.FixedSize = new Size(300, 50);
            btnMruView.CanCustomize = false;
            btnMruView.Click += new EventHandler(LocationButton_Click);

            return btnMruView;
        }

        /// <summary>
        /// Creates MRU file view
        /// </summary>
        /// <param name="item">MRU file name</param>
        /// <returns>created view</returns>
        private ButtonItem CreateMruFileView(string item)
        {
            string extension = Path.GetExtension(item);
            IPlugService plugService = null;

            fastReporterHaService.GetService<PluginManager>();
            // The plugin that matches the file extension supplies the icon. When no plugin
            // matches, the generic document image is used.
            var plugins = PluginManager.GetPlugBySupportedFileExtension(extension);

            if (plugins != null)
            {
                plugService = plugins.FirstOrDefault();
            }

            ButtonItem btnMruView = new ButtonItem();
            btnMruView.ForeColor = Color.Black;
            btnMruView.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnMruView.ImagePosition = eImagePosition.Left;
            btnMruView.Text = Path.GetFileName(item);
            btnMruView.Tag = item;
            // A matching plugin is cast to IUiPlugService. A plugin that does not implement that
            // interface throws InvalidCastException here.
            btnMruView.Image = ((plugService != null) ? ((IUiPlugService)plugService).GetPlugIcon(extension) : Ralsanex.FastReporter.HostApplication.Properties.Resources.Document);
            btnMruView.RibbonWordWrap = true;
            btnMruView.FixedSize = new Size(300, 50);
            btnMruView.CanCustomize = false;
            btnMruView.Click += new EventHandler(FileButton_Click);
            // 240 pixels, measured in the form font, is the width limit for the name inside the
            // 300-pixel button. Longer names are shortened, and the tooltip below still carries
            // the full path.
            if (TextRenderer.MeasureText(btnMruView.Text,this.Font).Width > 240)
            {
                btnMruView.Text = GetProperSizeString(btnMruView.Text);
            }

            superTooltip1.SetSuperTooltip(btnMruView, new SuperTooltipInfo(Path.GetFileNameWithoutExtension(item), "", item, null, null, eTooltipColor.Blue));

            return btnMruView;
        }

        /// <summary>
        /// For MRU view to cut the string if it is too long and append '...' to it.
        /// </summary>
        /// <param name="text">File name to be cut</param>
        /// <returns>Cut file name with '...'</returns>
        private string GetProperSizeString(string text)
        {
            // Each pass removes the last five characters and measures again. For example, a
            // 40-character name that stays too wide drops to 35 characters, then 30, until it
            // fits. The "..." is appended after the loop, so its width is not included in the
            // measurement. String.Remove throws if the text gets shorter than five characters
            // while it is still too wide.
            while (TextRenderer.MeasureText(text, this.Font).Width > 240)
            {
                text = text.Remove(text.Length - 5);
            }

            return text + "...";
        }

        /// <summary>
        /// Returns plug icon file
        /// </summary>
        /// <param name="item">plug name</param>
        /// <returns>plug icon file</returns>
        private Bitmap GetPlugIcon(string item)
        {
            // The Bitmap constructor opens the file at this path and keeps it locked while the
            // bitmap exists. A missing file throws an exception.
            return new Bitmap(item);
        }

        /// <summary>
        /// enables or disable file menu on data validation
        /// </summary>
        public void EnableDisableFileMenu()
        {
            FilesWindow fileWindow = fastReporterHaService.GetService<FilesWindow>();
            // Most file commands depend only on whether at least one file is selected in the files
            // window.
            bool hasSelectedFiles = fileWindow.SelectedFiles.Any();

            ribBtnSaveSelectedFiles.Enabled = hasSelectedFiles;
            ribBtnSaveAll.Enabled = hasSelectedFiles;
            ribBtnSaveAsSaveSelectedFileAs.Enabled = hasSelectedFiles;
            ribBtnQuickSaveAll.Enabled = hasSelectedFiles;
            ribBtnQuickSave.Enabled = hasSelectedFiles;
            ribBtnClose.Enabled = hasSelectedFiles;
            ribBtnCloseSelectedFile.Enabled = hasSelectedFiles;
            ribBtnQuickCloseFiles.Enabled = hasSelectedFiles;
            ribBtnCloseAllFiles.Enabled = hasSelectedFiles;
            ribBtnPrint.Enabled = hasSelectedFiles;
            rbnBtnExport.Enabled = hasSelectedFiles;
            ribBTnApplySortToOtherWindows.Enabled = hasSelectedFiles;
            ReportTab.SetStarterPanelEnable(hasSelectedFiles);
            btnSaveFile.Enabled = hasSelectedFiles;
            // A reference file has to be a single file, so this button needs exactly one selected
            // file.
            ribBtnSetReferenceFile.Enabled = fileWindow.SelectedFiles.Count() == 1;

            // A nonzero OemId hides the export button. Nothing in this method makes it visible
            // again.
            if (fastReporterHaService.GetService<FeatureController>().OemId != 0)
            {
                rbnBtnExport.Visible = false;
            }

            SetReferenceButtonText(fileWindow);
        }

        /// <summary>
        /// Sets the set Ref File menu text
        /// </summary>
        /// <param name="fileWindow">file window</param>
        private void SetReferenceButtonText(FilesWindow fileWindow)
        {
            // While the button is disabled its text is left as it was. It gets recomputed the next
            // time exactly one file is selected.
            if (!ribBtnSetReferenceFile.Enabled)
            {
                return;
            }

            if (fileWindow.SelectedFiles.Count == 1)
            {
                // The clear caption is shown only when the selected file has the same file name as
                // the current reference file. The comparison is by name, not by object.
                if (DataPool.ReferenceFile != null && fileWindow.SelectedFiles[0].FileName == DataPool.ReferenceFile.FileName)
                {
                    ribBtnSetReferenceFile.Text = Resources.ClearReferanceFile;
                }
                else
                {
                    ribBtnSetReferenceFile.Text = Resources.SetAsReferenceFile;
                }
            }
            else if (fileWindow.SelectedFiles.Count > 1)
            {
                ribBtnSetReferenceFile.Text = Resources.SetAsReferenceFile;
            }
        }

        /// <summary>
        /// set the up/down ribbon button data
        /// </summary>
        /// <param name="status"></param>
        private void ShowHideUpDownButton(bool status)
        {
            if (status == false)
            {
                ribBtnUp.Image = Ralsanex.FastReporter.HostApplication.Properties.Resources.Ribbon_DownSymbol;
                ribBtnUp.Tag = "DOWN";
                ribBtnUp.FixedSize = new Size(12, 12);
                return;
            }

            ribBtnUp.Image = Ralsanex.FastReporter.HostApplication.Properties.Resources.Ribbon_UpSymbol;
            ribBtnUp.Tag = "UP";
            ribBtnUp.FixedSize = new Size(12, 12);
        }
        #endregion Common functions
        #region Menu Enable Disable
        /// <summary>
        /// Enables or disables the menu
        /// </summary>
        /// <param name="panelName">element name</param>
        /// <param name="status">ribbon status</param>
        public void EnableDisableMenu(List<string> panelName, bool status)
        {
            foreach (string name in panelName)
            {
                // With searchAllChildren set to true, nested controls are found too. Find returns
                // an empty array when nothing matches, so a name that matches no control is
                // skipped.
                Control[] controls = this.Controls.Find(name, true);
                if (controls != null)
                {
                    foreach (Control control in controls)
                    {
                        control.Enabled = status;
                    }
                }
            }
        }
        #endregion

        #region Check Views

        public int WindowCheckCount
        {
            get
            {
                // The getter always recounts from the four check boxes, for a result from 0 to 4.
                // Any value set through the setter is overwritten on the next read.
                windowCheckCount = 0;
                windowCheckCount = (chkBoxFilesWindow.Checked == true) ? windowCheckCount + 1 : windowCheckCount;
                windowCheckCount = (chkBoxMeasurements.Checked == true) ? windowCheckCount + 1 : windowCheckCount;
                windowCheckCount = (chkBoxIdentifiersWindow.Checked == true) ? windowCheckCount + 1 : windowCheckCount;
                windowCheckCount = (chkBoxMatchedFilesWindow.Checked == true) ? windowCheckCount + 1 : windowCheckCount;

                return windowCheckCount;

            }
            set
            {
                windowCheckCount = value;
            }
        }
        private int RightBarWindowCheckBoxCount
        {
            get
            {
                // Counts only the windows that are both checked and docked in the right bar.
                rightBarWindowCheckBoxCount = 0;
                rightBarWindowCheckBoxCount = (chkBoxFilesWindow.Checked && barRight.Items.Contains(dockContainerItemFileWindow)) == true ? rightBarWindowCheckBoxCount + 1 : rightBarWindowCheckBoxCount;
                rightBarWindowCheckBoxCount = (chkBoxMeasurements.Checked && barRight.Items.Contains(dockContainerItemMeasurement)) == true ? rightBarWindowCheckBoxCount + 1 : rightBarWindowCheckBoxCount;
                rightBarWindowCheckBoxCount = (chkBoxIdentifiersWindow.Checked && barRight.Items.Contains(dockContainerItemIdentifier)) == true ? rightBarWindowCheckBoxCount + 1 : rightBarWindowCheckBoxCount;
                // The matched-files window is counted when the user is not marked as logged out,
                // or when the product is purchased.
                if ((Properties.Settings.Default.TestFlow_IsLogOut == true) == false || fastReporterHaService.GetService<FeatureController>().Mode == FeatureController.CustomerMode.purchased)
                {
                    rightBarWindowCheckBoxCount = (chkBoxMatchedFilesWindow.Checked && barRight.Items.Contains(dockContainerItemMatchedFile)) == true ? rightBarWindowCheckBoxCount + 1 : rightBarWindowCheckBoxCount;
                }
                return rightBarWindowCheckBoxCount;
            }
        }

        #endregion

        #region Direction AB and BA events
        private void ribBtnDirectionAB_Click(object sender, EventArgs e)
        {
            // Any selected job file blocks the direction change. Nothing is validated or changed,
            // and no message is shown.
            if (fastReporterHaService.GetService<FilesWindow>().SelectedFiles.Any(x => x is BaseJobFile))
            { return; }

            ViewController viewController = fastReporterHaService.GetService<ViewController>();

            if (viewController == null)
            { return; }

            // Validate runs only after both guards pass, so pending edits are committed right
            // before the direction is applied.
            this.Validate();
            viewController.MakeDirectionChanges(MeasurementDirection.AB);
        }

        private void ribBtnDirectionBA_Click(object sender, EventArgs e)
        {
            // This uses the same job-file guard as the AB handler. Only the requested direction
            // differs.
            if (fastReporterHaService.GetService<FilesWindow>().SelectedFiles.Any(x => x is BaseJobFile))
            { return; }

            ViewController viewController = fastReporterHaService.GetService<ViewController>();

            if (viewController == null)
            { return; }

            this.Validate();
            viewController.MakeDirectionChanges(MeasurementDirection.BA);
        }
        #endregion
    }

    #endregion
}
