/*
 * Lets the user choose whether loopback thresholds come from a configuration file, pick that file,
 * and see it as one row in a grid. The shared PlugData model records both the checkbox choice and
 * whether a file was applied. SessionSettings.LoopbackConfigInformation holds the chosen file's
 * details, and FillConfigDetails rebuilds the grid from it. The checkbox handler and the select
 * button both update EnableNextButton and raise ApplyConfigCheckedChanged so the hosting page can
 * read it again. InitConfigurationDialog must run before the checkbox is set, because the handler
 * that assignment may trigger counts the grid's rows.
 */
namespace Ralsanex.FastReporter.OLMPlug.Classes.Loopback
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.iOLM;
    using Ralsanex.FastReporter.iOLM.Properties;
    using Ralsanex.FastReporter.iOLM.Winforms.Classes;
    using static Ralsanex.FastReporter.OLMPlug.ServiceRepository;

    public partial class LoopbackConfiguration : UserControl
    {
        /// <summary>
        /// Table bound to the grid as its DataSource; FillConfigDetails empties it and adds at most
        /// one row, for the file in the session settings.
        /// </summary>
        private ResultDataTable configurationFileData;
        /// <summary>
        /// Supplies the parsed details of a selected file and the icon drawn in the "Config Name"
        /// column.
        /// </summary>
        private readonly ApplyConfiguration objApplyConfig;
        /// <summary>
        /// Shared model whose ConfigurationFileApplied and ApplyThresholdsFromConfig values this
        /// control writes.
        /// </summary>
        private readonly PlugData dataModel;

        public event EventHandler ConfigurationApplied;

        /// <summary>
        /// Raised after every checkbox change and after a file is picked and shown, so listeners
        /// can read EnableNextButton again.
        /// </summary>
        public event EventHandler ApplyConfigCheckedChanged;

        /// <summary>
        /// True when the checkbox is clear or when a file row is shown in the grid; false when the
        /// box is ticked and no file is listed.
        /// </summary>
        public bool EnableNextButton { get; set; }


        public LoopbackConfiguration(PlugData plugDataModel)
        {
            objApplyConfig = new ApplyConfiguration();
            dataModel = plugDataModel;
            InitializeComponent();
            InitConfigurationDialog();
            // When the stored value is true, this assignment raises CheckedChanged, so
            // chkAppyConfig_CheckedChanged runs after InitConfigurationDialog builds the table.
            chkAppyConfig.Checked = plugDataModel.CommonData.AutoDocumentationData.ApplyThresholdsFromConfig;
            // When the box is ticked, EnableNextButton is left to the CheckedChanged handler that
            // the assignment above already ran.
            if (chkAppyConfig.Checked)
                btnSelectAndApplyConfig.Enabled = true;
            else
            {
                // A clear box raises no CheckedChanged on a freshly created control, so the Next
                // state is set here directly.
                btnSelectAndApplyConfig.Enabled = false;
                EnableNextButton = true;
            }
            // The designer sets the grid to owner draw; this handler only changes cells in the
            // "Config Name" column.
            configurationFilesGrid.OwnerDrawCell += configurationFilesGrid_OwnerDrawCell;
        }

        private void btnSelectAndApplyConfig_Click(object sender, EventArgs e)
        {
            lblStatusMessage.Visible = true;
            lblStatusMessage.Text = string.Empty;
            // Lets the cleared label repaint before the slower work below blocks the UI thread.
            Application.DoEvents();
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full)
            {
                lblStatusMessage.Text = Resources.StatusMessage_ApplyConfigLoadingFiles;
                Application.DoEvents();
                
                using (var applyDialog = new ApplyConfigurationDialog(ServiceRepository.FastReporterHaService, false))
                {
                    // Modal dialog; the status text is cleared whatever the user chooses.
                    DialogResult result = applyDialog.ShowDialog(this);
                    lblStatusMessage.Text = string.Empty;
                    Application.DoEvents();
                    if (result == DialogResult.OK)
                    {
                        // A null result means the chosen file gave no usable information, and
                        // nothing is stored in that case.
                        ConfigFileInfo configFileInfo = objApplyConfig.GetInformation(applyDialog.SelectedFilePath);
                        if (configFileInfo != null)
                        {
                            dataModel.ConfigurationFileApplied = true;
                            SessionSettings.LoopbackConfigInformation = configFileInfo;
                            // FillConfigDetails returns false if the file vanished since it was
                            // picked; the session entry is then cleared and Next stays unchanged.
                            if (FillConfigDetails())
                            {
                                // Row 0 is the grid's fixed header, so a count above 1 means the
                                // data row exists.
                                if (configurationFilesGrid.Rows.Count > 1)
                                {
                                    configurationFilesGrid.Rows[1].Selected = true;
                                    EnableNextButton = true;
                                    if (ApplyConfigCheckedChanged != null)
                                    {
                                        ApplyConfigCheckedChanged(sender, e);
                                    }
                                }
                            }
                        }
                        else
                        {
                            lblStatusMessage.Text = string.Empty;
                        }
                    }
                }
            }
            else
            {
                // Editions other than Full get an activation prompt instead of the file dialog.
                var message = new Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                message.ShowMessage();
            }
        }

        /// <summary>
        /// Sets the applied flag on the shared model and returns true in every case; the path
        /// argument has no effect on the result.
        /// </summary>
        private bool ApplyConfigFile(string configFilePath)
        {
            dataModel.ConfigurationFileApplied = true;
            return true;
        }

        private void InitConfigurationDialog()
        {
            // SetGridStyle turns AutoGenerateColumns on, so it must run before the DataSource is
            // set for the table's columns to appear in the grid.
            SetGridStyle();
            configurationFileData = new ResultDataTable("ConfigFileDataTable");
            BuildConfigurationDataTableColumn(configurationFileData);
            configurationFilesGrid.DataSource = configurationFileData;
            // The "Config Name" column shows an icon rather than text, so its header caption is
            // blanked.
            configurationFilesGrid.Cols["Config Name"].Caption = " ";
            FillConfigDetails();
            SetColumnWidth();
        }

        /// <summary>
        /// Column names come from the same resource keys used in BuildConfigurationDataTableColumn,
        /// so these lookups match the generated columns. The identifier column gets no width here,
        /// and ExtendLastCol stretches it to fill the rest of the grid.
        /// </summary>
        private void SetColumnWidth()
        {
            if (configurationFilesGrid.Cols != null && configurationFilesGrid.Cols.Count != 0)
            {               
                if (configurationFilesGrid.Cols.Contains("Config Name"))
                {
                    configurationFilesGrid.Cols["Config Name"].Width = OlmPlug.Properties.Settings.Default.ApplyConfigDialogVisualClueColWidth;
                }

                if (configurationFilesGrid.Cols.Contains(Ralsanex.FastReporter.OLMPlug.ServiceRepository.CommonResourceManager.GetString("CONFIG_DIALOG_FILE_NAME")))
                {
                    configurationFilesGrid.Cols[Ralsanex.FastReporter.OLMPlug.ServiceRepository.CommonResourceManager.GetString("CONFIG_DIALOG_FILE_NAME")].Width = OlmPlug.Properties.Settings.Default.ApplyConfigDialogNameColWidth;
                }

                if (configurationFilesGrid.Cols.Contains(Ralsanex.FastReporter.OLMPlug.ServiceRepository.CommonResourceManager.GetString("PORT")))
                {
                    configurationFilesGrid.Cols[Ralsanex.FastReporter.OLMPlug.ServiceRepository.CommonResourceManager.GetString("PORT")].Width = OlmPlug.Properties.Settings.Default.ApplyConfigDialogPortColWidth;
                }
            }
        }

        private void BuildConfigurationDataTableColumn(ResultDataTable configurationFileData)
        {
            configurationFileData.Columns.Add("Config Name");
            configurationFileData.Columns.Add(CommonResourceManager.GetString("CONFIG_DIALOG_FILE_NAME"));
            configurationFileData.Columns.Add(CommonResourceManager.GetString("PORT"));
            configurationFileData.Columns.Add(CommonResourceManager.GetString("Identifier_Captions"));
        }

        private bool FillConfigDetails()
        {
            bool returnValue = false;
            // The decrement and increment cancel out, so index stays at 0 and each pass deletes
            // whatever row comes first.
            for (int index = 0; index < configurationFileData.Rows.Count; index--, index++)
            {
                configurationFileData.Rows[index].Delete();
            }

            if (SessionSettings.LoopbackConfigInformation != null)
            {
                // A file removed from disk since it was chosen drops the session entry, leaving
                // the grid empty and the method returning false.
                if (File.Exists(SessionSettings.LoopbackConfigInformation.FullFileName))
                {
                    DataRow row = configurationFileData.NewRow();
                    row[CommonResourceManager.GetString("CONFIG_DIALOG_FILE_NAME")] = SessionSettings.LoopbackConfigInformation.FileName;
                    row[CommonResourceManager.GetString("Identifier_Captions")] = SessionSettings.LoopbackConfigInformation.IdentifierList;
                    row[CommonResourceManager.GetString("PORT")] = SessionSettings.LoopbackConfigInformation.Port;
                    row["Config Name"] = SessionSettings.LoopbackConfigInformation.ThresholdName;
                    configurationFileData.Rows.Add(row);
                    // Grid row 1 is the first data row, because row 0 is the header.
                    configurationFilesGrid.Rows[1].Selected = true;
                    returnValue = true;
                }
                else
                {
                    SessionSettings.LoopbackConfigInformation = null;
                }
            }

            return returnValue;
        }

        private void SetGridStyle()
        {
            configurationFilesGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            configurationFilesGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;
            configurationFilesGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            configurationFilesGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            configurationFilesGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.SingleColumn;
            configurationFilesGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            configurationFilesGrid.AllowEditing = false;
            // Row 0 is the header row of the bound grid.
            configurationFilesGrid.Rows[0].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            configurationFilesGrid.Rows[0].StyleDisplay.Font = new Font(
            configurationFilesGrid.Rows[0].StyleDisplay.Font,
            FontStyle.Bold);
            configurationFilesGrid.Styles[C1.Win.C1FlexGrid.CellStyleEnum.SelectedRowHeader].BackColor = Color.Blue;
            configurationFilesGrid.AutoSizeRows();
            configurationFilesGrid.ExtendLastCol = true;
            // Overrides the designer's false so that binding the table creates the grid columns.
            configurationFilesGrid.AutoGenerateColumns = true;
            configurationFilesGrid.ShowSort = true;
        }

        private void configurationFilesGrid_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            // Only non-empty data cells of the "Config Name" column are drawn by hand; all other
            // cells fall through to the grid's normal drawing.
            if (e.Text != null && configurationFilesGrid.Cols[e.Col].Name == "Config Name" && e.Row > 0 && !string.IsNullOrEmpty(e.Text))
            {
                // Background first, then the icon, then the border; the cell text is never drawn,
                // so the threshold name shows only as the icon.
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);
                Image visualClueForTia = objApplyConfig.VisualClueForTia;
                // Centres the icon, e.g. a 16-pixel icon in a 40-pixel-wide cell starting at x=100
                // is drawn from x = 100 + 20 - 8 = 112.
                e.Graphics.DrawImage(visualClueForTia, new Point(
                    e.Bounds.Left + e.Bounds.Width / 2 - visualClueForTia.Width/2, 
                    e.Bounds.Top + e.Bounds.Height / 2 - visualClueForTia.Height/2));

                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Border);
            }
        }

        

        private void ApplyConfiguration()
        {
            // Without stored file details this does nothing, and the applied flag stays false as
            // set by the caller.
            if (SessionSettings.LoopbackConfigInformation != null)
            {
                if (File.Exists(SessionSettings.LoopbackConfigInformation.FullFileName))
                {
                    Application.DoEvents();
                    dataModel.ConfigurationFileApplied = true;
                }
                else
                {
                    // Called when the file has disappeared: FillConfigDetails clears the grid and
                    // the session entry, so the checkbox handler then finds no data row.
                    FillConfigDetails();
                }
            }
        }

        private void chkAppyConfig_CheckedChanged(object sender, EventArgs e)
        {
            // Reset before ApplyConfiguration so the flag is true afterwards only if the stored
            // file still exists.
            dataModel.ConfigurationFileApplied = false;
            dataModel.CommonData.AutoDocumentationData.ApplyThresholdsFromConfig = chkAppyConfig.Checked;
            if (chkAppyConfig.Checked)
            {
                Application.DoEvents();
                ApplyConfiguration();
                btnSelectAndApplyConfig.Enabled = true;
                // Next is allowed with the box ticked only when a file row is listed; row 0 is the
                // header.
                if (configurationFilesGrid.Rows.Count > 1)
                {
                    EnableNextButton = true;
                }
                else
                {
                    EnableNextButton = false;
                }
            }
            else
            {
                EnableNextButton = true;
                btnSelectAndApplyConfig.Enabled = false;
                lblStatusMessage.Text = string.Empty;
                Application.DoEvents();
            }

            if (ApplyConfigCheckedChanged != null)
                ApplyConfigCheckedChanged(sender, e);
        }
    }
}
