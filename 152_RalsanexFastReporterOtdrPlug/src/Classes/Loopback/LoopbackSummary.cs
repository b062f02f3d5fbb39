/*
 * Builds the summary step of a loopback wizard. When the step is initialized, it splits the plug's
 * loopback data into files, gathers their measurements and shows them in a link graph and a status
 * grid. Initialize calls CreateLoopbackFiles, which fills two lists: summaryMeasurements keeps
 * every gathered measurement for the report, and displaySummaryMeasurements keeps at most the
 * first 200 for the graph and the tolerance dialog. The report button sorts and exports the full
 * list. The tolerance button edits the display list and redraws the graph while the dialog is
 * open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using Ralsanex.FastReporter.Loopback;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.OtdrPlug.Classes.TolaranceValidity;
using Ralsanex.FastReporter.Loopback.UI;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Business.plugs.Classes;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Loopback
{
    /// <summary>
    /// A wizard step that allows moving forward but not back. Its content is built in Initialize,
    /// not in the constructor.
    /// </summary>
    internal class LoopbackSummary : UserControl, IStep
    {
        /// <summary>
        /// Stays null unless the last CreateLoopbackFiles run gathered at least one measurement,
        /// which is why ReleaseResources checks it for null.
        /// </summary>
        private LoopBackGraph loopBackGraph;
        /// <summary>
        /// Read once from the platform service. It decides whether UpdateUi forces the fixed
        /// compact layout.
        /// </summary>
        private readonly bool isFtb;
        /// <summary>
        /// Holds every gathered measurement and is replaced on each CreateLoopbackFiles run. This
        /// is the list that gets exported.
        /// </summary>
        private List<IMeasurement> summaryMeasurements = new List<IMeasurement>();
        /// <summary>
        /// Holds the measurements shown in the graph and passed to the tolerance dialog, trimmed to
        /// 200 entries after it is filled.
        /// </summary>
        private readonly List<IMeasurement> displaySummaryMeasurements = new List<IMeasurement>();
        readonly PlugData dataModel;
        public LoopbackSummary(PlugData plugDataModel)
        {
            InitializeComponent();
            dataModel = plugDataModel;
            isFtb = PlatformDetectionService.GetInstance().OnPhysicalFtb1;
            grpBoxSummary.Text = this.ControlCaption;
            if (plugDataModel.CommonData.CreationType == LoopbackCreationType.Unidirectional)
            {
                grbLoopfileCreationSummary.Text = ServiceRepository.ResourceManager.GetString("UnidirLoopbackSummary");
            }
            else
            {
                grbLoopfileCreationSummary.Text = ServiceRepository.ResourceManager.GetString("BidirLoopbackSummary");
            }
            lblFolderPath.Text = ServiceRepository.ResourceManager.GetString("DestinationFolder");
            // Places the text box 10 px right of the label and sizes it to fill the rest of the
            // panel, leaving room for both buttons and a 20 px margin. For example, a 600 px panel
            // with the box at X 110 and two 80 px buttons gives 600 - 110 - 80 - 80 - 20 = 310 px.
            txtFolderPath.Location = new Point(lblFolderPath.Location.X + lblFolderPath.Width + 10,
                                               txtFolderPath.Location.Y);
            txtFolderPath.Width = pnlFolderPath.Width - txtFolderPath.Location.X - btnExport.Width -
                                  btnSetTolerance.Width - 20;
            UpdateUi();
            // Both creation types format the same limit of 200, which matches the cap applied to
            // displaySummaryMeasurements.
            if (plugDataModel.CommonData.CreationType == LoopbackCreationType.Unidirectional)
            {
                lblLInkViewMessage.Text = string.Format(Ralsanex.FastReporter.Common.Properties.Resources.MeasurementsLimitInSummary, 200);
            }
            else
            {
                lblLInkViewMessage.Text = string.Format(Ralsanex.FastReporter.Common.Properties.Resources.MeasurementsLimitInSummary, 200);
            }
            btnExport.Text = ServiceRepository.ResourceManager.GetString("Report");
            // Only the tolerance button gets a tooltip here.
            ToolTip tolerance = new ToolTip();
            tolerance.SetToolTip(btnSetTolerance, ServiceRepository.ResourceManager.GetString("SetTolerance"));
        }

        public bool NextSupported { get; set; } = true;
        public bool Supported { get; set; } = true;
        public List<IStep> RequiredSteps { get; set; } = new List<IStep>();
        public bool ResetNextSupportedIfPreviousStepSelected { get; set; } = true;
        public bool DisplayKeepOriginalFilesInCurrentProject { get; set; } = true;
        public event EventHandler NextSupportedChanged;

        /// <summary>
        /// <remarks>Fills Grid After generation of loopback is done</remarks>       
        /// </summary>
        private void FillSummaryGrid()
        {
            // Replaces whatever pnlSummary holds with a new grid bound to dataModel.SummaryTable.
            // The status column map is created after the grid is added.
            var visionCommonLoopbackGrid = new BaseLoopbackGrid()
            {
                Dock = DockStyle.Fill
            };
            visionCommonLoopbackGrid.SetDataSource(dataModel.SummaryTable);
            pnlSummary.Controls.Clear();
            pnlSummary.Controls.Add(visionCommonLoopbackGrid);
            visionCommonLoopbackGrid.CreateStatusDataMap("Status");
        }

        /// <summary>
        /// Only on the physical FTB platform, it forces a 500 x 350 size and moves the creation
        /// summary group to y 210. Other platforms keep the designer layout.
        /// </summary>
        private void UpdateUi()
        {
            if (isFtb)
            {
                MinimumSize = new Size(500, 350);
                Size = new Size(500, 350);
                grbLoopfileCreationSummary.Location = new Point(5, 210);
            }
        }

        /// <summary>
        /// Rebuilds the whole step while an activity bar is shown: it prepares the summary table,
        /// splits the measurements, flattens the resulting files, fills both lists, then builds the
        /// graph and the grid.
        /// </summary>
        private void CreateLoopbackFiles()
        {
            ActivityBar activityBar = null;
            try
            {
                activityBar = new ActivityBar(Resource.ActivityBarMessage);
                txtFolderPath.Text = dataModel.CommonData.AutoNamingData.SaveAt;
                // The table structure is created before the split, and dataModel.SummaryFiles is
                // read after the split.
                dataModel.CreateSummaryTableStructure();
                var loopbackGeneration = new LoopbackGeneration();
                loopbackGeneration.SplitLoopbackMeasurement(dataModel, dataModel.CommonData.CreationType);
                summaryMeasurements = new List<IMeasurement>();
                List<ITestFile> fileList = new List<ITestFile>();
                // Flattens the file lists of every measurement pair into one list, in dictionary
                // order.
                foreach (KeyValuePair<LoopbackMeasurementPair, List<ITestFile>> summary in dataModel.SummaryFiles)
                {
                    fileList.AddRange(summary.Value);
                }

                if (dataModel.CommonData.CreationType == LoopbackCreationType.Unidirectional)
                {
                    fileList.ForEach(file =>
                    {
                        summaryMeasurements.AddRange(file.Measurements);
                    });
                    fileList.ForEach(file =>
                    {
                        displaySummaryMeasurements.AddRange(file.Measurements);
                    });

                    // Keeps only the first 200 for display. For example, 250 measurements give
                    // RemoveRange(200, 50). With 200 or fewer, the message panel's height is set
                    // to 0 so the limit note is hidden.
                    if (displaySummaryMeasurements.Count > 200)
                    {

                        displaySummaryMeasurements.RemoveRange(200, displaySummaryMeasurements.Count - 200);
                    }
                    else
                    {

                        pnlLinkViewMessage.Height = 0;
                    }
                }
                else
                {
                    fileList.ForEach(file =>
                    {
                        // Bidirectional creation keeps only measurements whose Direction is Bidir,
                        // in both lists.
                        summaryMeasurements.AddRange(file.Measurements.FindAll(m => m.Direction == MeasurementDirection.Bidir));
                    });
                    fileList.ForEach(file =>
                    {
                        displaySummaryMeasurements.AddRange(file.Measurements.FindAll(m => m.Direction == MeasurementDirection.Bidir));
                    });
                    if (displaySummaryMeasurements.Count > 200)
                    {
                        displaySummaryMeasurements.RemoveRange(200, displaySummaryMeasurements.Count - 200);
                    }
                    else
                    {
                        pnlLinkViewMessage.Height = 0;
                    }
                }

                // Both panels are emptied first so that a repeated run does not stack old controls
                // under new ones.
                this.pnlFibers.Controls.Clear();
                this.pnlSummary.Controls.Clear();
                if (summaryMeasurements.Count > 0)
                {

                    // InitLinkView turns loopback details on, and they are switched off here along
                    // with virtual bidir before the graph gets the capped display list.
                    InitLinkView();
                    loopBackGraph.DisplayLoopbackDetails = false;
                    loopBackGraph.DisplayVirtualBidir = false;
                    pnlFibers.Controls.Add(loopBackGraph);
                    loopBackGraph.UpdateLinkView(displaySummaryMeasurements, false);
                }
                FillSummaryGrid();
                // The bar is closed before the memory warning so the message box is not hidden
                // behind it. The finally block closes it again.
                activityBar.Close();
                activityBar.Dispose();
                if (ParentForm != null)
                {
                    ParentForm.Activate();
                }
                // The generator's out-of-memory flag is checked only after the UI has been
                // rebuilt, and it produces a warning instead of ending the step.
                if (loopbackGeneration.HasOutOfMemoryException)
                    MessageBox.Show(ServiceRepository.MainFormService, ServiceRepository.ResourceManager.GetString("Message_Loopback_Memory_Issue"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            catch (Win32Exception)
            {
                // Any exception ends the method without a message. The finally block still closes
                // the activity bar, and the panels stay as they were when the failure happened.
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // activityBar is null if its constructor threw, so there is nothing to close.
                if (activityBar != null)
                {
                    activityBar.Close();
                    activityBar.Dispose();
                    if (ParentForm != null)
                    {
                        ParentForm.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new graph on each call. The previous one was already removed from pnlFibers by
        /// the caller.
        /// </summary>
        private void InitLinkView()
        {
            loopBackGraph = new LoopBackGraph()
            {
                Dock = DockStyle.Fill,
                DisplayLoopbackDetails = true
            };
        }

        #region IStep Members

        /// <summary>
        /// Empty: this step adds nothing when the wizard collects results.
        /// </summary>
        public void BuildResult()
        {
        }

        public string StepCaption
        {
            get
            {
                return Resource.Summary;
            }
        }

        public string ControlCaption
        {
            get
            {
                return Resource.Summary;
            }
        }

        /// <summary>
        /// Building the content here means it reflects the plug data as it stands when the step
        /// becomes active.
        /// </summary>
        public void Initialize()
        {
            CreateLoopbackFiles();
        }

        #endregion

        #region IStep Members

        public bool PreviousSupported { get; set; } = false;

        public StepStatus StepStatus { get; set; }

        public bool IsUserInputRequiredToComplete { get; set; } = false;

        public bool IsActiveStep { get; set; }

        /// <summary>
        /// Clears the graph's content if one was created. The graph control itself stays in
        /// pnlFibers.
        /// </summary>
        public void ReleaseResources()
        {
            if (loopBackGraph != null)
                loopBackGraph.Clear();
        }

        #endregion

        public bool DisplayLabelForLink2Selection { get; set; }

        public event EventHandler DisplayLabelForLink2SelectionSelectionChanged;

        #region IStep Members

        /// <summary>
        /// Maps the interface's Name to the control's own Name property.
        /// </summary>
        string IStep.Name => Name;

        #endregion


        /// <summary>
        /// Sorts the full list in place by fiber id, then exports it with the virtual-files report
        /// flag set only for the duration of the call.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            ServiceRepository.HaViewControllerService.IsVirtualFilesReport = true;
            summaryMeasurements.Sort(new MeasurementSortByFiberId());
            ServiceRepository.HaViewControllerService.ExportReport(summaryMeasurements);
            ServiceRepository.HaViewControllerService.IsVirtualFilesReport = false;
        }

        /// <summary>
        /// The handler is attached before ShowDialog so that tolerance changes redraw the graph
        /// live. After the dialog closes, the model takes the dialog's own IsToleranceModified
        /// value.
        /// </summary>
        private void btnSetTolerance_Click(object sender, EventArgs e)
        {
            using (SetTolerance dialog = new SetTolerance(displaySummaryMeasurements))
            {
                dialog.ToleranceModified += dialog_ToleranceModified;
                dialog.ShowDialog(this);
                dataModel.IsToleranceModified = dialog.IsToleranceModified;
                // Detached before disposal so the dialog no longer refers to this control.
                dialog.ToleranceModified -= dialog_ToleranceModified;
            }
        }

        private void dialog_ToleranceModified(object sender, EventArgs e)
        {
            // The dialog reports a change, so the model marks tolerances as modified at once and
            // the graph is redrawn while the dialog is open. The count check keeps the graph from
            // being touched when none was created.
            dataModel.IsToleranceModified = true;
            if (displaySummaryMeasurements != null && displaySummaryMeasurements.Count > 0 &&
                dataModel.IsToleranceModified)
            {
                loopBackGraph.UpdateLinkView(displaySummaryMeasurements, false);

            }
        }

        #region Component Designer generated code

        private IContainer components;
        private TextBox txtFolderPath;
        private Panel pnlSummary;
        private Panel pnlFolderPath;
        private Label lblFolderPath;
        private Panel pnlLinkView;
        private Panel pnlFibers;
        private Panel pnlLinkViewMessage;
        private Label lblLInkViewMessage;
        private GroupBox grpBoxSummary;
        private GroupBox grbLoopfileCreationSummary;
        private Button btnExport;
        private Button btnSetTolerance;

        /// <summary>
        /// Disposes designer components along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout comes from the resource file. grpBoxSummary holds the link view panel (fibers
        /// plus message) and the creation summary group (folder path row plus summary grid panel).
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoopbackSummary));
            this.txtFolderPath = new TextBox();
            this.pnlSummary = new Panel();
            this.pnlFolderPath = new Panel();
            this.btnSetTolerance = new Button();
            this.btnExport = new Button();
            this.lblFolderPath = new Label();
            this.pnlLinkView = new Panel();
            this.pnlFibers = new Panel();
            this.pnlLinkViewMessage = new Panel();
            this.lblLInkViewMessage = new Label();
            this.grpBoxSummary = new GroupBox();
            this.grbLoopfileCreationSummary = new GroupBox();
            this.pnlFolderPath.SuspendLayout();
            this.pnlLinkView.SuspendLayout();
            this.pnlLinkViewMessage.SuspendLayout();
            this.grpBoxSummary.SuspendLayout();
            this.grbLoopfileCreationSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFolderPath
            // 
            resources.ApplyResources(this.txtFolderPath, "txtFolderPath");
            this.txtFolderPath.Name = "txtFolderPath";
            // 
            // pnlSummary
            // 
            resources.ApplyResources(this.pnlSummary, "pnlSummary");
            this.pnlSummary.Name = "pnlSummary";
            // 
            // pnlFolderPath
            // 
            resources.ApplyResources(this.pnlFolderPath, "pnlFolderPath");
            this.pnlFolderPath.Controls.Add(this.btnSetTolerance);
            this.pnlFolderPath.Controls.Add(this.btnExport);
            this.pnlFolderPath.Controls.Add(this.txtFolderPath);
            this.pnlFolderPath.Controls.Add(this.lblFolderPath);
            this.pnlFolderPath.Name = "pnlFolderPath";
            // 
            // btnSetTolerance
            // 
            resources.ApplyResources(this.btnSetTolerance, "btnSetTolerance");
            this.btnSetTolerance.Name = "btnSetTolerance";
            this.btnSetTolerance.UseVisualStyleBackColor = true;
            this.btnSetTolerance.Click += new EventHandler(this.btnSetTolerance_Click);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // lblFolderPath
            // 
            resources.ApplyResources(this.lblFolderPath, "lblFolderPath");
            this.lblFolderPath.Name = "lblFolderPath";
            // 
            // pnlLinkView
            // 
            resources.ApplyResources(this.pnlLinkView, "pnlLinkView");
            this.pnlLinkView.Controls.Add(this.pnlFibers);
            this.pnlLinkView.Controls.Add(this.pnlLinkViewMessage);
            this.pnlLinkView.Name = "pnlLinkView";
            // 
            // pnlFibers
            // 
            resources.ApplyResources(this.pnlFibers, "pnlFibers");
            this.pnlFibers.Name = "pnlFibers";
            // 
            // pnlLinkViewMessage
            // 
            resources.ApplyResources(this.pnlLinkViewMessage, "pnlLinkViewMessage");
            this.pnlLinkViewMessage.Controls.Add(this.lblLInkViewMessage);
            this.pnlLinkViewMessage.Name = "pnlLinkViewMessage";
            // 
            // lblLInkViewMessage
            // 
            resources.ApplyResources(this.lblLInkViewMessage, "lblLInkViewMessage");
            this.lblLInkViewMessage.Name = "lblLInkViewMessage";
            // 
            // grpBoxSummary
            // 
            resources.ApplyResources(this.grpBoxSummary, "grpBoxSummary");
            this.grpBoxSummary.Controls.Add(this.pnlLinkView);
            this.grpBoxSummary.Controls.Add(this.grbLoopfileCreationSummary);
            this.grpBoxSummary.Name = "grpBoxSummary";
            this.grpBoxSummary.TabStop = false;
            // 
            // grbLoopfileCreationSummary
            // 
            resources.ApplyResources(this.grbLoopfileCreationSummary, "grbLoopfileCreationSummary");
            this.grbLoopfileCreationSummary.Controls.Add(this.pnlFolderPath);
            this.grbLoopfileCreationSummary.Controls.Add(this.pnlSummary);
            this.grbLoopfileCreationSummary.Name = "grbLoopfileCreationSummary";
            this.grbLoopfileCreationSummary.TabStop = false;
            // 
            // LoopbackSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpBoxSummary);
            this.Name = "LoopbackSummary";
            this.pnlFolderPath.ResumeLayout(false);
            this.pnlFolderPath.PerformLayout();
            this.pnlLinkView.ResumeLayout(false);
            this.pnlLinkViewMessage.ResumeLayout(false);
            this.pnlLinkViewMessage.PerformLayout();
            this.grpBoxSummary.ResumeLayout(false);
            this.grbLoopfileCreationSummary.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
