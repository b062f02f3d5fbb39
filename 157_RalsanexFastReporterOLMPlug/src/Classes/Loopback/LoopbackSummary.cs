using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Common;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.Loopback;
using Ralsanex.FastReporter.Loopback.Interfaces;
using Ralsanex.FastReporter.Loopback.UI;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView;
using System.Linq;

namespace Ralsanex.FastReporter.OLMPlug.Classes.Loopback
{
    /// <summary>
    /// This is the final step of iOLM bidirectional and unidirectional loopback step.
    /// </summary>
    public partial class LoopbackSummary : UserControl, IStep
    {
        /// <summary>
        /// Has the link view.
        /// </summary>
        private LoopBackGraph loopBackGraph;

        /// <summary>
        /// Holds the loopback data model.
        /// </summary>
        private readonly PlugData plugDataModel;

        /// <summary>
        /// Creation type ( Unidir or bidir)
        /// </summary>
        private readonly LoopbackCreationType creationType;

        /// <summary>
        /// To hold iOLM linkview measurement collection.
        /// </summary>
        private List<IMeasurement> summaryMeasurements = new List<IMeasurement>();

        /// <summary>
        /// Stores the measurements to be displayed in link view.
        /// </summary>
        private readonly List<IMeasurement> displaySummaryMeasurements = new List<IMeasurement>();

        /// <summary>
        /// True when running on a physical FTB platform; UpdateUi then shrinks the control and
        /// moves the summary group box to fit the smaller layout.
        /// </summary>
        private readonly bool isFtb;

        /// <summary>
        /// Gets or sets a value indicating whether the next can be supported or not.
        /// </summary>
        public bool NextSupported { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="LoopbackSummary"/> is supported or not.
        /// </summary>
        public bool Supported { get; set; } = true;

        /// <summary>
        /// Gets or sets the required steps.
        /// </summary>
        /// <value>
        /// The required steps.
        /// </value>
        public List<IStep> RequiredSteps { get; set; } = new List<IStep>();

        /// <summary>
        /// Gets or sets a value indicating whether [reset next supported if previous step selected].
        /// </summary>
        /// <value>
        /// <c>true</c> if [reset next supported if previous step selected]; otherwise, <c>false</c>.
        /// </value>
        public bool ResetNextSupportedIfPreviousStepSelected { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether to display or hide KeepOriginalFilesInCurrentProject control.
        /// </summary>
        /// <value>
        /// <c>true</c> if [display KeepOriginalFilesInCurrentProject control]; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayKeepOriginalFilesInCurrentProject { get; set; } = true;
        /// <summary>
        /// The measurement limit text is set here for both creation types, using the same 200/500
        /// rule as CreateLoopbackFiles so the message matches the actual cut-off.
        /// </summary>
        internal LoopbackSummary(PlugData dataModel)
        {
            InitializeComponent();
            this.isFtb = FastReporter.HostApplication.PlatformDetectionService.GetInstance().OnPhysicalFtb1;
            this.plugDataModel = dataModel;

            this.creationType = this.plugDataModel.CommonData.CreationType;

            this.grpBoxSummary.Text = this.ControlCaption;

            if (this.creationType == LoopbackCreationType.Unidirectional)
            {
                this.grbLoopfileCreationSummary.Text = ServiceRepository.ResourceManager.GetString("UnidirLoopbackSummary");
            }
            else
            {
                this.grbLoopfileCreationSummary.Text = ServiceRepository.ResourceManager.GetString("BidirLoopbackSummary");
            }

            this.lblFolderPath.Text = ServiceRepository.ResourceManager.GetString("DestinationFolder");
            // The text box is placed 10 pixels right of the label, and its width is reduced by
            // both buttons and a 20 pixel margin, so the label text must be set first.
            this.txtFolderPath.Location = new Point(this.lblFolderPath.Location.X + this.lblFolderPath.Width + 10, this.txtFolderPath.Location.Y);
            this.txtFolderPath.Width = this.pnlFolderPath.Width - this.txtFolderPath.Location.X - this.btnExport.Width - this.btnSetTolerance.Width - 20;

            this.UpdateUi();

            if (this.creationType == LoopbackCreationType.Unidirectional)
            {
                int summaryMeasurementsLimit = 200;
                var featureController = ServiceRepository.FastReporterHaService.GetService<FeatureController>();

                if (featureController != null && featureController.IsFr64Bit)
                {
                    summaryMeasurementsLimit = 500;
                }

                this.lblLInkViewMessage.Text = string.Format(ServiceRepository.ResourceManager.GetString("MeasurementsLimitInSummary"), summaryMeasurementsLimit);
            }
            else
            {
                int measurementsLimit = 200;
                var featureController = ServiceRepository.FastReporterHaService.GetService<FeatureController>();

                if (featureController != null && featureController.IsFr64Bit)
                {
                    measurementsLimit = 500;
                }

                this.lblLInkViewMessage.Text = string.Format(ServiceRepository.ResourceManager.GetString("MeasurementsLimitInSummary"), measurementsLimit);
            }

            this.btnExport.Text = ServiceRepository.ResourceManager.GetString("Report");

            if (this.components == null)
            {
                this.components = new Container();
            }

            ToolTip toolTip1 = new ToolTip(this.components);
            toolTip1.SetToolTip(this.btnSetTolerance, ServiceRepository.ResourceManager.GetString("SetTolerance"));
        }

        /// <summary>
        /// Initializes and adds LinkView control
        /// </summary>
        private void InitLinkView()
        {
            this.loopBackGraph = new LoopBackGraph { Dock = DockStyle.Fill, DisplayLoopbackDetails = true };
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        private void Clear()
        {
            // Both lists are created at construction, but summaryMeasurements is reassigned, so
            // the null checks guard the reassigned reference.
            if (this.displaySummaryMeasurements != null)
            {
                this.displaySummaryMeasurements.Clear();
            }

            if (this.summaryMeasurements != null)
            {
                this.summaryMeasurements.Clear();
            }

            if (this.loopBackGraph != null)
            {
                this.loopBackGraph.Clear();
                this.loopBackGraph.Dispose();
            }
        }

        /// <summary>
        /// Builds the result.
        /// </summary>
        public void BuildResult()
        {
            // No need to build results for iOLM.
        }

        /// <summary>
        /// Gets step caption of the IStep.
        /// </summary>
        public string StepCaption
        {
            get
            {
                return FastReporter.iOLM.Properties.Resources.Summary;
            }
        }

        /// <summary>
        /// Gets control caption of the IStep.
        /// </summary>
        public string ControlCaption
        {
            get
            {
                return FastReporter.iOLM.Properties.Resources.Summary;
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            // Every Initialize rebuilds the loopback files and the summary from the plug data.
            this.CreateLoopbackFiles();
        }

        private void FillSummaryGrid()
        {
            BaseLoopbackGrid summaryGrid = new BaseLoopbackGrid { Dock = DockStyle.Fill };

            summaryGrid.SetDataSource(this.plugDataModel.SummaryTable);

            DisposeChildControls(this.pnlSummary);
            this.pnlSummary.Controls.Add(summaryGrid);
            summaryGrid.CreateStatusDataMap("Status");
        }

        private void UpdateUi()
        {
            if (this.isFtb)
            {
                this.MinimumSize = new Size(500, 350);
                this.Size = new Size(500, 350);
                this.grbLoopfileCreationSummary.Location = new Point(5, 210);
            }
        }

        private static void DisposeChildControls(Control panel)
        {
            Control[] children = panel.Controls.Cast<Control>().ToArray();
            panel.Controls.Clear();
            foreach (Control child in children)
            {
                child.Dispose();
            }
        }
        /// <summary>
        /// Splits the loopback measurements, fills the link view and the summary grid. The link
        /// view shows at most 200 files, or 500 when the feature controller reports a 64-bit build.
        /// Example: with 650 files on a 64-bit build, files 500 to 649 are dropped from the graph
        /// only, while summaryMeasurements keeps all 650 for the report. Any exception ends the
        /// step silently, leaving the graph or grid partly filled.
        /// </summary>
        private void CreateLoopbackFiles()
        {
            ActivityBar activityBar = null;
            try
            {
                activityBar = new ActivityBar(FastReporter.iOLM.Properties.Resources.ActivityBarMessage);

                this.txtFolderPath.Text = this.plugDataModel.CommonData.AutoNamingData.SaveAt;

                // The table structure must exist before SplitLoopbackMeasurement runs, since
                // FillSummaryGrid later binds to it.
                this.plugDataModel.CreateSummaryTableStructure();

                // Emptied so the measurement collection is rebuilt from scratch each time the step
                // is initialized.
                this.plugDataModel.CommonData.MeasurementCollection.Clear();

                LoopbackGeneration loopback = new LoopbackGeneration();
                loopback.SplitLoopbackMeasurement(this.plugDataModel, this.creationType);
                // Replaced rather than cleared, so the graph built later only sees measurements
                // from this run.
                this.summaryMeasurements = new List<IMeasurement>();

                List<ITestFile> measurementFiles = new List<ITestFile>();

                foreach (var item in this.plugDataModel.SummaryFiles)
                {
                    measurementFiles.AddRange(item.Value);
                }

                measurementFiles.ForEach(file =>
                {
                    this.summaryMeasurements.AddRange(file.Measurements);
                });

                if (this.creationType == LoopbackCreationType.Unidirectional)
                {
                    int summaryMeasurementsLimit = 200;
                    var featureController = ServiceRepository.FastReporterHaService.GetService<FeatureController>();

                    if (featureController != null && featureController.IsFr64Bit)
                    {
                        summaryMeasurementsLimit = 500;
                    }

                    // The limit counts test files, not measurements, so a file holding several
                    // measurements still shows all of them.
                    if (measurementFiles.Count > summaryMeasurementsLimit)
                    {
                        measurementFiles.RemoveRange(
                            summaryMeasurementsLimit,
                            measurementFiles.Count - summaryMeasurementsLimit);
                    }
                    else
                    {
                        // Collapsing the message panel hides the limit notice when every file fits
                        // in the link view.
                        this.pnlLinkViewMessage.Height = 0;
                    }
                }
                else
                {
                    int measurementsLimit = 200;
                    var featureController = ServiceRepository.FastReporterHaService.GetService<FeatureController>();

                    if (featureController != null && featureController.IsFr64Bit)
                    {
                        measurementsLimit = 500;
                    }

                    if (measurementFiles.Count > measurementsLimit)
                    {
                        measurementFiles.RemoveRange(
                            measurementsLimit,
                            measurementFiles.Count - measurementsLimit);
                    }
                    else
                    {
                        this.pnlLinkViewMessage.Height = 0;
                    }
                }

                // displaySummaryMeasurements is emptied first, so entering the step again does
                // not append the same measurements twice.
                this.displaySummaryMeasurements.Clear();
                measurementFiles.ForEach(file =>
                {
                    this.displaySummaryMeasurements.AddRange(file.Measurements);
                });

                DisposeChildControls(this.pnlFibers);
                this.loopBackGraph = null;
                DisposeChildControls(this.pnlSummary);

                // Without any summary measurements no graph is created and loopBackGraph stays
                // null; the tolerance handler relies on the display list being empty in that case.
                if (this.summaryMeasurements.Count > 0)
                {
                    this.InitLinkView();
                    this.loopBackGraph.DisplayLoopbackDetails = false;
                    this.loopBackGraph.DisplayVirtualBidir = false;
                    this.pnlFibers.Controls.Add(this.loopBackGraph);
                    this.loopBackGraph.UpdateLinkView(this.displaySummaryMeasurements);
                }

                this.FillSummaryGrid();

                // Closed before any message box so the activity bar does not cover it; the finally
                // block closes and disposes it again.
                activityBar.Close();
                activityBar.Dispose();

                if (this.ParentForm != null)
                {
                    this.ParentForm.Activate();
                }

                // SplitLoopbackMeasurement reports running out of memory through this flag instead
                // of throwing, so the user is warned after the summary is shown.
                if (loopback.HasOutOfMemoryException)
                {
                    MessageBox.Show(
                        ServiceRepository.MainformService,
                        ServiceRepository.CommonResourceManager.GetString("Message_Loopback_Memory_Issue"),
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                }
            }
            catch (Win32Exception)
            {
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // Dispose Activity bar if it is not already disposed in any exception cases.
                if (activityBar != null)
                {
                    activityBar.Close();
                    activityBar.Dispose();
                    if (this.ParentForm != null)
                    {
                        this.ParentForm.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether PreviousSupported.
        /// </summary>
        public bool PreviousSupported { get; set; }

        /// <summary>
        /// Gets or sets the step status.
        /// </summary>
        public StepStatus StepStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether user input required to complete the step.
        /// </summary>
        public bool IsUserInputRequiredToComplete { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether current step is selected/displayed or not.
        /// </summary>
        public bool IsActiveStep { get; set; }

        /// <summary>
        /// Event raised when next supported value is changed.
        /// </summary>
        public event EventHandler NextSupportedChanged;

        /// <summary>
        /// Releases the resources of this instance.
        /// </summary>
        public void ReleaseResources()
        {
            // Clear the resources when we go back on selection from summary loopback step to review step.
            if (this.loopBackGraph != null)
            {
                this.loopBackGraph.Clear();
            }
        }

        /// <summary>
        /// Gets or sets a value to indicate to display 'selection label' in GUAB2 
        /// selection step's linkview.
        /// </summary>
        public bool DisplayLabelForLink2Selection { get; set; }

        /// <summary>
        /// Event raised when single measurement is to be rendered
        /// </summary>
        public event EventHandler DisplayLabelForLink2SelectionSelectionChanged;


        /// <summary>
        /// The virtual-files flag is set only for this export and reset after it, even if
        /// ExportReport throws.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Exports every summary measurement, including the files left out of the link view by
            // the limit.
            ServiceRepository.HaViewControllerService.IsVirtualFilesReport = true;
            try
            {
                ServiceRepository.HaViewControllerService.ExportReport(summaryMeasurements);
            }
            finally
            {
                ServiceRepository.HaViewControllerService.IsVirtualFilesReport = false;
            }
        }

        private void btnSetTolerance_Click(object sender, EventArgs e)
        {
            using (var setToleranceDialogBox = new SetTolerance())
            {
                // The handler is detached after the modal dialog closes so the disposed dialog
                // keeps no reference to this control.
                setToleranceDialogBox.ToleranceModified += this.dialog_ToleranceModified;
                setToleranceDialogBox.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                setToleranceDialogBox.ToleranceModified -= this.dialog_ToleranceModified;
            }
        }

        /// <summary>
        /// The display list is filled only when the graph was created, so a non-empty list means
        /// loopBackGraph is not null.
        /// </summary>
        private void dialog_ToleranceModified(object sender, EventArgs e)
        {
            // Render only if LinkView is already visible. 
            if (this.displaySummaryMeasurements.Count > 0)
            {
                this.loopBackGraph.UpdateLinkView(this.displaySummaryMeasurements);
            }
        }

        #region IDisposable implementation

        /// <summary>
        /// Clear runs after base disposal and disposes the graph, which may already have been
        /// disposed as a child of pnlFibers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
            this.Clear();
        }
        #endregion
    }
}
