/*
 * Runs one wizard step (an IStep user control) in which the user marks where the loopback lies in
 * OLM measurements. Automatic mode uses a loop length that is checked here and stored in metres.
 * Manual mode lets the user tag graph elements or sections as loop start or loop end. Initialize
 * builds the measurement list, either from virtual files made from raw measurement pairs or by
 * undoing the loopback on existing files, and then fills the error grid and creates a
 * LoopBackGraph. Each graph selection recomputes which loop actions are allowed through the
 * loopback link analysis classes; each applied action rebuilds the graph and rechecks Next. The
 * mode and loop length are read from the shared OlmProperties when the control is built and
 * written back by BuildResult, and every change to NextSupported is announced through
 * NextSupportedChanged.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Loopback;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OLMPlug.UI;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.OLMPlug.Utility;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.OLMPlug.UserInterface.Base;
using Ralsanex.Catalog.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.FastReporter.Loopback.UI;
using Ralsanex.FastReporter.Loopback.Utlities;
using Ralsanex.FastReporter.Catalogue;
using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;

namespace Ralsanex.FastReporter.OLMPlug.Classes.Loopback
{
    /// <summary>
    /// User Control IStep implementation.
    /// </summary>
    public sealed partial class LoopbackBefore : UserControl, IStep
    {
        #region Data Members

        /// <summary>
        /// Link Details and Graph display
        /// </summary>
        private LoopBackGraph loopBackGraph;

        /// <summary>
        /// Data Member to Hold the Link Analysis Plug's Data
        /// </summary>
        private readonly PlugData dataModel;

        /// <summary>
        /// Set Loops Menu Item
        /// </summary>
        private readonly ToolStripMenuItem setLoopStart;

        /// <summary>
        /// Set Loop End Menu Item
        /// </summary>
        private readonly ToolStripMenuItem setLoopEnd;

        /// <summary>
        /// Set Section Menu Item
        /// </summary>
        private readonly ToolStripMenuItem setLoopSection;

        /// <summary>
        /// measurements
        /// </summary>
        private List<IMeasurement> measurements;

        /// <summary>
        /// creation type
        /// </summary>
        private readonly LoopbackCreationType creationType;

        /// <summary>
        /// next supported
        /// </summary>
        private bool nextSupported;

        /// <summary>
        /// Property : Maximum Looplength
        /// </summary>
        private double maximumLooplength = double.NaN;

        /// <summary>
        /// Loopback properties
        /// </summary>
        private readonly OlmProperties objIolmProperties = OlmProperties.CreateInstance();

        /// <summary>
        /// originalValue
        /// </summary>
        private string originalValue = string.Empty;

        /// <summary>
        /// Instance for Getting and Setting Inforamtion
        /// </summary>
        private OlmProperties iOlmProperties = OlmProperties.CreateInstance();

        /// <summary>
        /// error box height
        /// </summary>
        private const int ERROR_BOX_HEIGHT = 100;

        /// <summary>
        /// hide then height
        /// </summary>
        private const int HIDE_THEN_HEIGHT = 48;

        /// <summary>
        /// error box height for ftb
        /// </summary>
        private const int ERROR_BOX_HEIGHT_FTB = 50;

        /// <summary>
        /// hide then height for ftb
        /// </summary>
        private const int HIDE_THEN_HEIGHT_FTB = 25;

        /// <summary>
        /// error grid height
        /// </summary>
        private const int ERROR_GRID_HEIGHT = 70;

        /// <summary>
        /// is physical ftb
        /// </summary>
        private readonly bool isFtb;

        /// <summary>
        /// is loop length textbox activated
        /// </summary>
        private bool txtLoopLengthActivated;

        #endregion Data Members

        #region IStep Implementation

        #region Data Members

        /// <summary>
        /// Indicates if the next is supported
        /// </summary>
        public bool NextSupported
        {
            get
            {
                return nextSupported;
            }

            set
            {
                // The field is stored before the event fires, so a handler that reads
                // NextSupported sees the new value.
                nextSupported = value;

                // The event fires on every assignment, even when the value does not change, and it
                // passes null event args; handlers must not rely on the args.
                if (NextSupportedChanged != null)
                {
                    NextSupportedChanged(this, null);
                }
            }
        }

        /// <summary>
        /// Indicate Whether Previous is Enabled
        /// </summary>
        public bool PreviousSupported { get; set; } = true;

        /// <summary>
        /// Event Associated with Next Button State
        /// </summary>
        public event EventHandler NextSupportedChanged;

        /// <summary>
        /// Gets or sets the step status.
        /// </summary>
        /// <value>The step status.</value>
        public StepStatus StepStatus { get; set; }

        /// <summary>
        /// Gets the step caption.
        /// </summary>
        /// <value>The step caption.</value>
        public string StepCaption
        {
            get
            {
                // The caption is looked up from the shared resource manager on every read, so it
                // follows the current UI language.
                return ServiceRepository.ResourceManager.GetString("Loop_Localization");
            }
        }

        /// <summary>
        /// controlcaption
        /// </summary>
        /// <value>The control caption.</value>
        public string ControlCaption
        {
            get
            {
                return ServiceRepository.ResourceManager.GetString("Loop_Localization_Step");
            }
        }

        /// <summary>
        /// Gets the name of the step.
        /// </summary>
        string IStep.Name
        {
            get
            {
                // The explicit IStep.Name returns the control's own Name, which the designer sets
                // to "LoopbackBefore".
                return this.Name;
            }
        }

        /// <summary>
        /// Gets the requiredsteps.
        /// </summary>
        /// <value></value>
        public List<IStep> RequiredSteps { get; set; } = new List<IStep>();

        /// <summary>
        /// Indicates that user cannot proceed to the next step without interacting with the step
        /// </summary>
        public bool IsUserInputRequiredToComplete { get; set; } = true;

        /// <summary>
        /// Indicates if its the active step
        /// </summary>
        public bool IsActiveStep { get; set; }

        /// <summary>
        /// Indicates if the NextSupported Status should be reset when Previous button is Selected
        /// </summary>
        public bool ResetNextSupportedIfPreviousStepSelected { get; set; } = true;

        /// <summary>
        /// Gets a value indicating whether [display keep original files in current project].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [display keep original files in current project]; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayKeepOriginalFilesInCurrentProject { get; set; }

        /// <summary>
        /// Frees the resources.
        /// </summary>
        public void ReleaseResources()
        {
            // Only the graph's contents are cleared; the graph object stays attached and the
            // measurement list is left as it is. Clear does more.
            if (loopBackGraph != null)
            {
                loopBackGraph.Clear();
            }
        }

        /// <summary>
        /// Gets a value indicating whether [display label for link2 selection].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [display label for link2 selection]; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayLabelForLink2Selection { get; set; }

        /// <summary>
        /// Fired when the display of the label for link 2 selection changes.
        /// </summary>
        public event EventHandler DisplayLabelForLink2SelectionSelectionChanged;

        #endregion Data Members

        #region IStep Methods

        /// <summary>
        /// Builds the result.
        /// </summary>
        public void BuildResult()
        {
            // Building the result only writes the loop length and mode to the shared properties.
            // SaveLoopback parses the textbox text, so the text must already be a valid number,
            // which txtloopLength_Validating enforces.
            SaveLoopback();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            // This runs before the measurement list is replaced. On the first call measurements
            // and loopBackGraph are still null, and on a later call (from
            // dialog_ToleranceModified) it sees the previous list and graph. Its NextSupported
            // choice can be overridden by the steps below.
            LoopbackModeChanged();
            // A new list is made on every call, so repeated initialisation never piles up
            // measurements from earlier runs.
            measurements = new List<IMeasurement>();

            // The activity bar is closed and disposed in the finally block, so it goes away even
            // when processing throws.
            var activityBar = new ActivityBar(Resources.ActivityBarMessage);
            try
            {
                Dictionary<LoopbackMeasurementPair, string> unableToProcessFile = null;
                // For raw measurements, VirtualFinder builds one virtual file per pair it can
                // process and returns the pairs it could not process, each with a message. The
                // error table below is built from those failures.
                if (creationType == LoopbackCreationType.RawMeasurement)
                {
                    // The virtual files are kept on the shared data model; SetLoopToIdentifyData
                    // and LoopbackModeChanged compare their count with the graph's
                    // LoopToIdentifyCount.
                    dataModel.FilesToProcessForLoopback = VirtualFinder.BuildVirtualFiles(dataModel.CommonData.MeasurementPairCollection, out unableToProcessFile);
                    foreach (var testFile in dataModel.FilesToProcessForLoopback)
                    {
                        measurements.AddRange(testFile.Value.Measurements);
                    }
                }
                else
                {
                    // For existing files, only Measurement1 of each pair is used and pairs whose
                    // Measurement1 is null are skipped. Each kept measurement first has any
                    // earlier loopback undone so it can be localized again.
                    foreach (LoopbackMeasurementPair mp in dataModel.CommonData.MeasurementPairCollection)
                    {
                        if (mp.Measurement1 != null)
                        {
                            // The reader object is cast with "as" to OlmMeasurement, so a reader
                            // of another type reaches UndoLoopback as null.
                            LoopbackUtilities.UndoLoopback(mp.Measurement1.MeasurementReaderObject as OlmMeasurement);
                            measurements.Add(mp.Measurement1);
                        }
                    }
                }

                // The link view panel is emptied first; a graph is added back only when there are
                // measurements.
                pnlLinkView.Controls.Clear();

                // The error panel is always emptied, but a new grid is added only in raw mode. In
                // existing-file mode the constructor has already removed the panel from the
                // summary group.
                pnlError.Controls.Clear();
                if (creationType == LoopbackCreationType.RawMeasurement)
                {
                    // The column names come from localized resources, and every row write below
                    // looks up the same keys. The strings used for rows must match the column
                    // names exactly.
                    DataTable errorTable = new DataTable();
                    DataColumn pairDataColumn = new DataColumn(ServiceRepository.ResourceManager.GetString("Pair"), typeof(int));
                    errorTable.Columns.Add(pairDataColumn);
                    DataColumn fileNameColumn = new DataColumn(ServiceRepository.ResourceManager.GetString("OriginalFilename"), typeof(string));
                    errorTable.Columns.Add(fileNameColumn);
                    DataColumn directionColumn = new DataColumn(Resources.DirectionColoumn, typeof(string));
                    errorTable.Columns.Add(directionColumn);
                    DataColumn errorColumn = new DataColumn(ServiceRepository.ResourceManager.GetString("ErrorDescription"), typeof(string));
                    errorTable.Columns.Add(errorColumn);

                    // Each failed pair adds two rows with the same pair id and message: one for
                    // Measurement1 and one for Measurement2. Example: pair 3 failing with message
                    // M gives (3, file1, "A->B", M) and (3, file2, "B->A", M) when the directions
                    // are AB and BA.
                    if (unableToProcessFile != null && unableToProcessFile.Count > 0)
                    {
                        foreach (KeyValuePair<LoopbackMeasurementPair, string> kvp in unableToProcessFile)
                        {
                            // Both measurements of a failed pair and their TestFile values are
                            // read without null checks, so a failed pair is expected to carry
                            // both.
                            var pair = kvp.Key;
                            DataRow row = errorTable.NewRow();
                            row[ServiceRepository.ResourceManager.GetString("Pair")] = pair.PairId;
                            row[ServiceRepository.ResourceManager.GetString("OriginalFilename")] = Path.GetFileName(pair.Measurement1.TestFile.FileName);
                            row[Resources.DirectionColoumn] = GetDirectionString(pair.Measurement1.Direction);
                            row[ServiceRepository.ResourceManager.GetString("ErrorDescription")] = kvp.Value;
                            errorTable.Rows.Add(row);

                            // The second row repeats the first-row steps for Measurement2, so both
                            // files of the failed pair appear in the grid.
                            DataRow secondRow = errorTable.NewRow();
                            secondRow[ServiceRepository.ResourceManager.GetString("Pair")] = pair.PairId;
                            secondRow[ServiceRepository.ResourceManager.GetString("OriginalFilename")] = Path.GetFileName(pair.Measurement2.TestFile.FileName);
                            secondRow[Resources.DirectionColoumn] = GetDirectionString(pair.Measurement2.Direction);
                            secondRow[ServiceRepository.ResourceManager.GetString("ErrorDescription")] = kvp.Value;
                            errorTable.Rows.Add(secondRow);
                        }
                    }

                    // The grid fills the error panel and keeps its first column fixed, so the pair
                    // id stays visible when the grid scrolls sideways.
                    var grid = new BaseLoopbackGrid
                    {
                        Dock = DockStyle.Fill,
                        CreationType = LoopbackCreationType.RawMeasurement,
                        MakeFirstColumnFixed = true
                    };

                    grid.SetDataSource(errorTable);
                    pnlError.Controls.Add(grid);

                    // The toggle button shows only when at least one pair failed; an empty table
                    // hides it.
                    btnToggleErrorDetails.Visible = errorTable.Rows.Count > 0;
                }

                // The layout depends on two things: whether the control runs on a physical FTB
                // unit (isFtb) and the creation type. The FTB branch uses fixed sizes that suit
                // the smaller screen.
                if (!isFtb)
                {
                    // With measurements present, the error table starts collapsed. With none, it
                    // starts expanded, because then it holds the only useful information.
                    if (creationType == LoopbackCreationType.RawMeasurement)
                    {
                        if (measurements.Count > 0)
                        {
                            this.HideErrorPanelUI();
                        }
                        else
                        {
                            this.SetErrorPanelUI();
                        }
                    }
                    else
                    {
                        // Without an error table the summary group is placed at a fixed spot and
                        // given the short FTB height constant.
                        grbSummary.Location = new System.Drawing.Point(0, 400);
                        grbSummary.Size = new System.Drawing.Size(500, ERROR_BOX_HEIGHT_FTB);
                    }
                }
                else
                {
                    // On FTB the whole control is fixed at 500×350, and the summary group is then
                    // placed inside that area at y = 290.
                    this.MinimumSize = new System.Drawing.Size(500, 350);
                    this.Size = new System.Drawing.Size(500, 350);

                    if (creationType == LoopbackCreationType.RawMeasurement)
                    {
                        this.HideErrorPanelUI();
                    }
                    else
                    {
                        grbSummary.Location = new System.Drawing.Point(0, 290);
                        grbSummary.Size = new System.Drawing.Size(500, 40);
                    }
                }

                // A graph is built only when there is something to show. Otherwise every manual
                // loop button is disabled and Next is blocked.
                if (measurements.Count > 0)
                {
                    // In automatic mode nothing needs to be marked, so Next is allowed as soon as
                    // there are measurements.
                    if (rbAutomatic.Checked)
                    {
                        NextSupported = true;
                    }

                    // InitLinkView disposes any previous graph and wires the selection handlers to
                    // the new one. The display flags are set before the graph is added and filled.
                    InitLinkView();
                    loopBackGraph.DisplayLoopbackDetails = true;
                    loopBackGraph.DisplayVirtualBidir = true;
                    loopBackGraph.IgnoreBADirection = true;
                    pnlLinkView.Controls.Add(loopBackGraph);
                    // UpdateLinkView loads the measurements into the graph and then refreshes the
                    // loop count and the state of the loop-start and loop-end actions.
                    UpdateLinkView();
                }
                else
                {
                    btnSetLoopSection.Enabled = btnSetLoopEnd.Enabled = btnSetLoopStart.Enabled = false;
                    NextSupported = false;
                }

                // This runs in both branches; with no measurements it writes 0 or the count from
                // an older graph, and its count checks keep Next unchanged.
                SetLoopToIdentifyData();
                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The finally block runs on success and on failure. ParentForm must be non-null
                // here, so the control has to be hosted in a form when Initialize runs.
                activityBar.Close();
                activityBar.Dispose();
                ParentForm.Activate();
            }
        }

        #endregion IStep Methods
        #endregion IStep Implementation

        /// <summary>
        /// Initializes a new instance of the <see cref="LoopbackBefore"/> class.
        /// </summary>
        public LoopbackBefore(PlugData plugDataModel)
        {
            // The designer controls must exist before any of the setup below touches them.
            InitializeComponent();

            // The creation type and the FTB flag are read before any layout code because
            // HideErrorPanelUI and the branch below depend on them.
            creationType = plugDataModel.CommonData.CreationType;
            isFtb = PlatformDetectionService.GetInstance().OnPhysicalFtb1;

            // Existing files produce no error table, so the panel is shrunk, hidden and taken out
            // of the summary group, and the group gets the short FTB height.
            if (creationType == LoopbackCreationType.ExistingFiles)
            {
                btnToggleErrorDetails.Visible = false;
                // Setting the height to 0 and removing the panel both stop the hidden panel from
                // taking space in the summary group.
                pnlError.Height = 0;
                grbSummary.Height = HIDE_THEN_HEIGHT_FTB;

                if (grbSummary.Controls.Contains(pnlError))
                {
                    grbSummary.Controls.Remove(pnlError);
                }

                pnlError.Visible = false;
            }
            else
            {
                // Raw mode starts with the error table collapsed; Initialize later expands it if
                // no measurement could be processed.
                HideErrorPanelUI();
                btnToggleErrorDetails.Visible = true;
            }

            // One context menu serves the whole control; the selection handlers clear it and
            // refill it with the menu items that fit the current selection.
            ContextMenuStrip = new ContextMenuStrip();

            grbMain.Text = ControlCaption;

            // The menu items use the same resource strings as the matching buttons, so a menu
            // entry and its button always read alike.
            setLoopStart = new ToolStripMenuItem(ServiceRepository.ResourceManager.GetString("SetElementasLoopStart"));
            setLoopEnd = new ToolStripMenuItem(ServiceRepository.ResourceManager.GetString("SetElementsasLoopEnd"));
            setLoopSection = new ToolStripMenuItem(ServiceRepository.ResourceManager.GetString("SetSectionasLoopSection"));

            lblLoopToIdentify.Text = ServiceRepository.ResourceManager.GetString("LoopToIdentify");
            btnSetLoopStart.Text = ServiceRepository.ResourceManager.GetString("SetElementasLoopStart");
            btnSetLoopEnd.Text = ServiceRepository.ResourceManager.GetString("SetElementsasLoopEnd");
            btnSetLoopSection.Text = ServiceRepository.ResourceManager.GetString("SetSectionasLoopSection");

            // Each tooltip repeats its button's label, because the button text may be cut off in
            // the fixed layout.
            ToolTip setStartTolTip = new ToolTip();
            setStartTolTip.SetToolTip(btnSetLoopStart, ServiceRepository.ResourceManager.GetString("SetElementasLoopStart"));

            ToolTip setEndTolTip = new ToolTip();
            setEndTolTip.SetToolTip(btnSetLoopEnd, ServiceRepository.ResourceManager.GetString("SetElementsasLoopEnd"));

            ToolTip setSectionTolTip = new ToolTip();
            setSectionTolTip.SetToolTip(btnSetLoopSection, ServiceRepository.ResourceManager.GetString("SetSectionasLoopSection"));

            ToolTip setToleranceTolTip = new ToolTip();
            setToleranceTolTip.SetToolTip(btnSetTolerance, ServiceRepository.ResourceManager.GetString("SetTolerance"));

            // Each menu item and its matching button share one handler, so both paths apply the
            // same action to the graph's current selection.
            setLoopStart.Click += this.setLoopStart_Click;
            btnSetLoopStart.Click += this.setLoopStart_Click;
            setLoopEnd.Click += this.setLoopEnd_Click;
            btnSetLoopEnd.Click += this.setLoopEnd_Click;
            setLoopSection.Click += this.setLoopSection_Click;
            btnSetLoopSection.Click += this.setLoopSection_Click;

            // The toggle handler is wired here rather than in the designer; the Fail image and the
            // Visible flag come from the code above.
            btnToggleErrorDetails.Click += this.btnToggleErrorDetails_Click;
            // The loop count box only displays a value and cannot be edited.
            txtLoopToIdentifyCont.Enabled = false;
            dataModel = plugDataModel;

            // Setting the radio buttons' Checked in code does not raise their Click handler. The
            // mode-dependent UI is therefore applied only later, when Initialize calls
            // LoopbackModeChanged.
            InitLoopbackLocalizationSettings();
        }

        /// <summary>
        /// Initializes the link view.
        /// </summary>
        private void InitLinkView()
        {
            // Any earlier graph is cleared, detached and disposed before it is replaced. Handlers
            // are attached only to the new graph.
            if (loopBackGraph != null)
            {
                loopBackGraph.Clear();
                loopBackGraph.LinkElementSelected -= this.LinkElementSelected;
                loopBackGraph.FiberSectionSelected -= this.FiberSectionSelected;
                loopBackGraph.Dispose();
            }

            // The new graph fills pnlLinkView once Initialize adds it there;
            // DisplayLoopbackDetails is set again by Initialize after this call.
            loopBackGraph = new LoopBackGraph
            {
                Dock = DockStyle.Fill,
                DisplayLoopbackDetails = true
            };

            // Selecting a link element and selecting a fiber section go to different handlers,
            // because they enable different loop actions.
            loopBackGraph.LinkElementSelected += this.LinkElementSelected;
            loopBackGraph.FiberSectionSelected += this.FiberSectionSelected;
        }

        /// <summary>
        /// Sets the loop to identify data in selected cell.
        /// </summary>
        private void SetLoopToIdentifyData()
        {
            // Without a graph, the count box shows 0.
            if (loopBackGraph != null)
            {
                txtLoopToIdentifyCont.Text = loopBackGraph.LoopToIdentifyCount.ToString();
            }
            else
            {
                txtLoopToIdentifyCont.Text = "0";
            }

            // In raw mode the comparison uses the number of virtual files; otherwise it uses the
            // number of measurements. Next is allowed when that number is above zero and differs
            // from the graph's loop count. Example: 3 files with a count of 3 leave Next
            // unchanged, while a count of 1 sets it to true.
            if (creationType == LoopbackCreationType.RawMeasurement)
            {
                // The count check comes first, so with no files the graph is never read even if it
                // is null.
                if (dataModel.FilesToProcessForLoopback.Count > 0
                    && dataModel.FilesToProcessForLoopback.Count != loopBackGraph.LoopToIdentifyCount)
                {
                    // This method can only turn Next on. Turning it off is left to
                    // LoopbackModeChanged and Initialize.
                    NextSupported = true;
                }
            }
            else
            {
                // As in raw mode, an empty list ends the check before loopBackGraph is read.
                if (measurements.Count > 0 && measurements.Count != loopBackGraph.LoopToIdentifyCount)
                {
                    NextSupported = true;
                }
            }
        }

        /// <summary>
        /// Handles the FiberSectionSelected event of the loopBackGraph control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="System.EventArgs"/> that contains the event data.</param>
        private void FiberSectionSelected(object sender, EventArgs eventArgs)
        {
            // A section selection replaces the whole context menu. In manual mode it holds only
            // the section action; in automatic mode it stays empty.
            ContextMenuStrip.Items.Clear();

            // EnableDisableLoopActionItemsForSection decides whether the section action may be
            // used, based on the elements on both sides of the section.
            if (rbManual.Checked)
            {
                ContextMenuStrip.Items.Add(setLoopSection);
                EnableDisableLoopActionItemsForSection();
            }

            // Marking a single loop start or end makes no sense while a section is selected, so
            // those two buttons are always disabled here. Their menu items are simply left out of
            // the menu.
            btnSetLoopStart.Enabled = btnSetLoopEnd.Enabled = false;
        }

        /// <summary>
        /// Handles the LinkElementSelected event of the loopBackGraph control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void LinkElementSelected(object sender, EventArgs eventArgs)
        {
            // Mode changes and element selections both call the same routine, so they leave the
            // action state consistent with each other.
            enableDisableOnLinkElementSelection();
        }

        /// <summary>
        /// Enables the disable on link element selection.
        /// </summary>
        private void enableDisableOnLinkElementSelection()
        {
            // The context menu is emptied first so that items from the previous selection do not
            // remain.
            if (ContextMenuStrip != null)
            {
                ContextMenuStrip.Items.Clear();
            }

            // Only manual mode offers loop actions; automatic mode disables every button and menu
            // item in the else branch.
            if (rbManual.Checked)
            {
                if (loopBackGraph != null)
                {
                    // All start and end actions are switched on here and then narrowed by
                    // EnableDisableLoopActionItemsForEvents, which uses the loop analysis rules.
                    // The section button is turned off because an element, not a section, is
                    // selected.
                    if (loopBackGraph.SelectedElements != null)
                    {
                        btnSetLoopStart.Enabled = true;
                        setLoopStart.Enabled = btnSetLoopEnd.Enabled = true;
                        setLoopEnd.Enabled = true;
                        btnSetLoopSection.Enabled = false;
                        EnableDisableLoopActionItemsForEvents();
                    }
                    else if (loopBackGraph.SectionDetails != null)
                    {
                        EnableDisableLoopActionItemsForSection();
                    }

                    // Whenever a graph exists in manual mode, the start and end items are put in
                    // the menu; their Enabled state decides whether they can be clicked.
                    ContextMenuStrip.Items.Add(setLoopStart);
                    ContextMenuStrip.Items.Add(setLoopEnd);
                }
            }
            else
            {
                // In automatic mode every manual action is disabled, on the buttons and on the
                // menu items alike.
                btnSetLoopStart.Enabled = btnSetLoopEnd.Enabled = btnSetLoopSection.Enabled = false;

                if (setLoopStart != null && setLoopEnd != null && setLoopSection != null)
                {
                    setLoopStart.Enabled = setLoopEnd.Enabled = setLoopSection.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Sets whether the loop-start and loop-end actions are enabled for the selected elements,
        /// using the loopback rules of each element's measurement. In cable view, start is enabled
        /// only when every selected element allows a loop start and at least one of them lacks the
        /// LoopA flag; end follows the same rule with LoopB. In fiber view, the state comes from
        /// the selected elements one at a time, so the last element in the selection decides it. In
        /// either view, end stays enabled only if HasLoopStart finds a loop start already set.
        /// </summary>
        private void EnableDisableLoopActionItemsForEvents()
        {
            // With no graph or no element selection, both actions are disabled in the else branch.
            if (loopBackGraph != null && loopBackGraph.SelectedElements != null)
            {
                if (loopBackGraph.SelectionZone == LinkViewData.LinkViewData.SelectionZone.CableSection)
                {
                    // The two "all allow" flags start true and are cleared by any element that
                    // refuses. The two "any has" flags start false and are set by any element that
                    // lacks the matching span flag.
                    bool isAllEventMeasurementOfSpecifiedElementOnlyAllowLoopStart = true;
                    bool isAllEventMeasurementOfSpecifiedElementOnlyAllowLoopEnd = true;
                    bool isAnyMeasurementOfSpecifiedElementHasLoopStart = false;
                    bool isAnyMeasurementOfSpecifiedElementHasLoopEnd = false;

                    foreach (IElement selectedElement in loopBackGraph.SelectedElements)
                    {
                        // Cable view asks only the loop analysis; the end-of-fiber and not-on-link
                        // limits are added only in fiber view.
                        AllowLoopStatus loopStatus = GetElementLoopStatus(selectedElement, true);

                        if (!loopStatus.AllowLoopStart)
                        {
                            isAllEventMeasurementOfSpecifiedElementOnlyAllowLoopStart = false;
                        }

                        if (!loopStatus.AllowLoopEnd)
                        {
                            isAllEventMeasurementOfSpecifiedElementOnlyAllowLoopEnd = false;
                        }

                        // This flag is set when an element's SpanInfo does not contain the LoopA
                        // bit. Example: an element whose SpanInfo already includes LoopA leaves
                        // the flag unchanged.
                        if ((selectedElement.SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.LoopA) != Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.LoopA)
                        {
                            isAnyMeasurementOfSpecifiedElementHasLoopStart = true;
                        }

                        // This is the same test as above, using the LoopB bit, for the loop-end
                        // action.
                        if ((selectedElement.SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.LoopB) != Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.LoopB)
                        {
                            isAnyMeasurementOfSpecifiedElementHasLoopEnd = true;
                        }
                    }

                    // Example: two elements that both allow a start, where one lacks LoopA, enable
                    // the start action. If both already carry LoopA, it stays disabled.
                    setLoopStart.Enabled = btnSetLoopStart.Enabled = isAllEventMeasurementOfSpecifiedElementOnlyAllowLoopStart && isAnyMeasurementOfSpecifiedElementHasLoopStart;
                    setLoopEnd.Enabled = btnSetLoopEnd.Enabled = isAllEventMeasurementOfSpecifiedElementOnlyAllowLoopEnd && isAnyMeasurementOfSpecifiedElementHasLoopEnd;
                }
                else
                {
                    // Each pass overwrites both actions, so only the status of the last selected
                    // element remains.
                    foreach (IElement selectedElement in loopBackGraph.SelectedElements)
                    {
                        AllowLoopStatus loopStatus = GetElementLoopStatus(selectedElement, false);
                        setLoopStart.Enabled = btnSetLoopStart.Enabled = loopStatus.AllowLoopStart;
                        setLoopEnd.Enabled = btnSetLoopEnd.Enabled = loopStatus.AllowLoopEnd;
                    }
                }

                // A loop end is only offered after a loop start exists. A start action already set
                // to disabled is not changed by this check.
                if (setLoopEnd.Enabled)
                {
                    setLoopEnd.Enabled = btnSetLoopEnd.Enabled = HasLoopStart();
                }
            }
            else
            {
                // Both the buttons and the menu items are cleared, so neither path can act on a
                // missing selection.
                setLoopStart.Enabled = btnSetLoopStart.Enabled = false;
                setLoopEnd.Enabled = btnSetLoopEnd.Enabled = false;
            }
        }

        /// <summary>
        /// Sets whether the "set section as loop section" action is enabled. A section is split
        /// into its previous elements, which would become loop starts, and its current elements,
        /// which would become loop ends. In cable view only previous and current elements on the
        /// same measurement pair are considered, and they are paired through
        /// GetEligibleEventColloction. In fiber view both lists are checked in full. The action is
        /// enabled only when every element on each side allows its role and the two sides do not
        /// both already carry the LoopA and LoopB flags.
        /// </summary>
        private void EnableDisableLoopActionItemsForSection()
        {
            // The action needs a graph, section details and both element lists; if any is missing
            // it is disabled.
            if (loopBackGraph != null && loopBackGraph.SectionDetails != null && loopBackGraph.SectionDetails.PreviousElements != null && loopBackGraph.SectionDetails.CurrentElements != null)
            {
                if (loopBackGraph.SelectionZone == LinkViewData.LinkViewData.SelectionZone.CableSection)
                {
                    // The dictionary's keys are previous elements and its values are their
                    // matching current elements; elements with no partner on the other side are
                    // left out.
                    Dictionary<IElement, IElement> eligibleEventList = GetEligibleEventColloction(loopBackGraph.SectionDetails.PreviousElements, loopBackGraph.SectionDetails.CurrentElements);

                    // When no element pair shares a measurement pair, the section action is
                    // disabled.
                    if (eligibleEventList.Count > 0)
                    {
                        bool isAllPreviousEventListOnlyAllowLoopStart = true;
                        bool isAllCurrentEventListOnlyAllowLoopEnd = true;
                        // Here the "has" flags start true and are cleared by any examined element
                        // that lacks the flag. So they stay true only when every examined element
                        // carries LoopA (keys) or LoopB (values).
                        bool isAnyPreviousEventListHasLoopStart = true;
                        bool isAnyCurrentEventListHasLoopEnd = true;

                        // The loop stops at the first element that refuses a loop start; the final
                        // expression is then false whatever the "has" flag holds.
                        foreach (IElement element in eligibleEventList.Keys)
                        {
                            if (!GetElementLoopStatus(element, true).AllowLoopStart)
                            {
                                isAllPreviousEventListOnlyAllowLoopStart = false;
                                break;
                            }

                            // Once the flag is false it is not tested again; the check only
                            // matters while it is still true.
                            if (isAnyPreviousEventListHasLoopStart && (element.SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.LoopA) != Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.LoopA)
                            {
                                isAnyPreviousEventListHasLoopStart = false;
                            }
                        }

                        // The end side is checked only if the start side passed, because a failed
                        // start side already disables the action.
                        if (isAllPreviousEventListOnlyAllowLoopStart)
                        {
                            foreach (IElement element in eligibleEventList.Values)
                            {
                                if (!GetElementLoopStatus(element, true).AllowLoopEnd)
                                {
                                    isAllCurrentEventListOnlyAllowLoopEnd = false;
                                    break;
                                }

                                if (isAnyCurrentEventListHasLoopEnd && (element.SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.LoopB) != Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.LoopB)
                                {
                                    isAnyCurrentEventListHasLoopEnd = false;
                                }
                            }
                        }

                        // Example: all starts and ends are allowed, but every key carries LoopA
                        // and every value carries LoopB. The section is then already marked, and
                        // the action stays disabled.
                        setLoopSection.Enabled = btnSetLoopSection.Enabled = isAllPreviousEventListOnlyAllowLoopStart && isAllCurrentEventListOnlyAllowLoopEnd && !(isAnyPreviousEventListHasLoopStart && isAnyCurrentEventListHasLoopEnd);
                    }
                    else
                    {
                        setLoopSection.Enabled = btnSetLoopSection.Enabled = false;
                    }
                }
                else
                {
                    // Fiber view starts the "has" flags at false and sets them when any element
                    // carries the flag. This is the opposite way of collecting them from the cable
                    // branch above.
                    bool isAllPreviousEventListOnlyAllowLoopStart = true;
                    bool isAllCurrentEventListOnlyAllowLoopEnd = true;

                    bool isAnyPreviousEventListHasLoopStart = false;
                    bool isAnyCurrentEventListHasLoopEnd = false;

                    // Every previous element of the section is checked directly, without pairing
                    // by measurement pair.
                    foreach (IElement element in loopBackGraph.SectionDetails.PreviousElements)
                    {
                        if (!GetElementLoopStatus(element, true).AllowLoopStart)
                        {
                            isAllPreviousEventListOnlyAllowLoopStart = false;
                            break;
                        }

                        // This records that at least one previous element is already marked as a
                        // loop start.
                        if ((element.SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.LoopA) == Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.LoopA)
                        {
                            isAnyPreviousEventListHasLoopStart = true;
                        }
                    }

                    // As in cable view, the current elements are checked only if every previous
                    // element allowed a loop start.
                    if (isAllPreviousEventListOnlyAllowLoopStart)
                    {
                        foreach (IElement element in loopBackGraph.SectionDetails.CurrentElements)
                        {
                            if (!GetElementLoopStatus(element, true).AllowLoopEnd)
                            {
                                isAllCurrentEventListOnlyAllowLoopEnd = false;
                                break;
                            }

                            if ((element.SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.LoopB) == Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.LoopB)
                            {
                                isAnyCurrentEventListHasLoopEnd = true;
                            }
                        }
                    }

                    // The result uses the same formula as the cable branch: all roles allowed, and
                    // the section not already marked on both sides.
                    setLoopSection.Enabled = btnSetLoopSection.Enabled = isAllPreviousEventListOnlyAllowLoopStart && isAllCurrentEventListOnlyAllowLoopEnd && !(isAnyPreviousEventListHasLoopStart && isAnyCurrentEventListHasLoopEnd);
                }
            }
            else
            {
                // A missing graph, section or element list disables both the menu item and the
                // button.
                setLoopSection.Enabled = btnSetLoopSection.Enabled = false;
            }
        }

        /// <summary>
        /// Determines whether a loop start is already set.
        /// </summary>
        /// <returns></returns>
        private bool HasLoopStart()
        {
            // This is false unless the scan below finds a loop start. The do-while reads Head
            // before any null test, so the target's linked list is expected to contain at least
            // one node.
            bool hasLoopStart = false;
            // The whole element list of the graph's target measurement set is scanned, not only
            // the selected elements.
            LinkViewData.LinkViewData.ElementLinkedList elementList = loopBackGraph.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList;

            // In cable view a node counts when its value reports a cable loop start; the first
            // such node ends the scan.
            if (loopBackGraph.SelectionZone == LinkViewData.LinkViewData.SelectionZone.CableSection)
            {
                if (loopBackGraph.SelectedElements != null)
                {
                    LinkViewData.LinkViewData.ElementNode node = elementList.Head;

                    // The walk starts at the head of the list and follows Next until the end or
                    // until a loop start is found.
                    do
                    {
                        if (node.Value.HasCableLoopStart)
                        {
                            hasLoopStart = true;
                            break;
                        }

                        node = node.Next;
                    } while (node != null);
                }
            }
            else
            {
                // In fiber view only elements on the same measurement pair as the first selected
                // element are considered; any with the LoopA bit set counts as a start.
                LinkViewData.LinkViewData.ElementNode node = elementList.Head;

                if (loopBackGraph.SelectedElements != null)
                {
                    // Only the first selected element is used; in fiber view the selection is
                    // treated as belonging to a single measurement pair.
                    IElement curElement = loopBackGraph.SelectedElements[0];

                    do
                    {
                        foreach (IBaseElement element in node.Value)
                        {
                            // The mask result is compared with None, so any element that has the
                            // LoopA bit set qualifies.
                            if (element.MeasurementPair.Equals(curElement.MeasurementPair) && (element.SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.LoopA) != Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.None)
                            {
                                hasLoopStart = true;
                                break;
                            }
                        }

                        // The inner break leaves only the foreach, so this second check is needed
                        // to stop walking the outer node list.
                        if (hasLoopStart)
                        {
                            break;
                        }

                        node = node.Next;
                    } while (node != null);
                }
            }

            return hasLoopStart;
        }

        //Handler for SetLoopMiddle option in Context Menu - Common For All Views
        private void setLoopMiddle_Click(object sender, EventArgs e)
        {
            foreach (LinkViewData.Interfaces.IElement selectedElement in loopBackGraph.SelectedElements)
            {
                SetElementLoopMiddle(selectedElement);
            }

            UpdateLinkView();
        }

        //Handler for SetLoopEnd option in Context Menu - Common For All Views
        /// <summary>
        /// Sets the loop end_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void setLoopEnd_Click(object sender, EventArgs e)
        {
            // Every selected element is marked in turn. The new marks show only after UpdateView
            // rebuilds the graph.
            foreach (LinkViewData.Interfaces.IElement selectedElement in loopBackGraph.SelectedElements)
            {
                SetElementLoopEnd(selectedElement);
            }

            // LinkElement tells UpdateView not to reselect a section after the rebuild.
            UpdateView(LinkViewData.LinkViewData.Selection.LinkElement);
        }

        /// <summary>
        /// Updates the view.
        /// </summary>
        private void UpdateView(LinkViewData.LinkViewData.Selection selectionType)
        {
            // The current selection is turned into a measurement index and an element index before
            // the rebuild, so the graph can restore it afterwards.
            int selectedMeasureIndex = loopBackGraph.TargetMultiMeasurement.MeasurementPairs.IndexOf(loopBackGraph.CurrentSelectedElement.MeasurementPair);
            int selectedElementIndex = 0;

            // Cable view takes its index from the cable node; fiber view takes it from the fiber
            // element details. The index therefore depends on the active selection zone.
            if (loopBackGraph.SelectionZone == LinkViewData.LinkViewData.SelectionZone.CableSection)
            {
                selectedElementIndex = loopBackGraph.CurrentSelectedElement.CableElementDetails.Node.Value.Index;
            }
            else
            {
                selectedElementIndex = loopBackGraph.CurrentSelectedElement.FiberElementDetails.Index;
            }

            // The graph is rebuilt from the shared measurement list, so the loop marks just set on
            // the underlying elements are redrawn.
            loopBackGraph.UpdateLinkView(measurements, selectedMeasureIndex, selectedElementIndex);

            // After a section action the section is selected again, so the user keeps working on
            // the same place.
            if (selectionType == LinkViewData.LinkViewData.Selection.LinkSection)
            {
                loopBackGraph.SelectSection(selectedMeasureIndex, selectedElementIndex);
            }

            // After the rebuild, the loop count, the Next state and the state of both the element
            // and section actions are recomputed for the restored selection.
            SetLoopToIdentifyData();
            EnableDisableLoopActionItemsForEvents();
            EnableDisableLoopActionItemsForSection();
        }

        //Handler for SetLoopStart option in Context Menu - Common For All Views
        /// <summary>
        /// Sets the loop start_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void setLoopStart_Click(object sender, EventArgs e)
        {
            // Each selected element is set as a loop start through the loop analysis that matches
            // its measurement type.
            foreach (LinkViewData.Interfaces.IElement selectedElement in loopBackGraph.SelectedElements)
            {
                SetElementLoopStart(selectedElement);
            }

            // Element actions restore the element selection but not a section selection.
            UpdateView(LinkViewData.LinkViewData.Selection.LinkElement);
        }

        /// <summary>
        /// Sets the loop section_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void setLoopSection_Click(object sender, EventArgs e)
        {
            // Only previous and current elements that share a measurement pair are changed;
            // unmatched elements on either side are left alone.
            Dictionary<IElement, IElement> eligibleEventList = GetEligibleEventColloction(loopBackGraph.SectionDetails.PreviousElements, loopBackGraph.SectionDetails.CurrentElements);

            // Previous elements become loop starts first. Then the matching current elements
            // become loop ends, so each measurement pair gets both ends of the section.
            foreach (LinkViewData.Interfaces.IElement element in eligibleEventList.Keys)
            {
                SetElementLoopStart(element);
            }

            foreach (LinkViewData.Interfaces.IElement element in eligibleEventList.Values)
            {
                SetElementLoopEnd(element);
            }

            // LinkSection makes UpdateView select the section again after the rebuild.
            UpdateView(LinkViewData.LinkViewData.Selection.LinkSection);
        }

        /// <summary>
        /// Gets the eligible event colloction.
        /// </summary>
        /// <param name="previousEvents">The previous events.</param>
        /// <param name="nextEvents">The next events.</param>
        /// <returns></returns>
        private Dictionary<LinkViewData.Interfaces.IElement, LinkViewData.Interfaces.IElement> GetEligibleEventColloction(List<LinkViewData.Interfaces.IElement> previousEvents, List<LinkViewData.Interfaces.IElement> nextEvents)
        {
            // Maps each previous element to the first next element on the same measurement pair.
            // Example: previous [p1 on pair A, p2 on pair B] and next [n1 on B, n2 on A] give
            // {p1→n2, p2→n1}.
            Dictionary<LinkViewData.Interfaces.IElement, LinkViewData.Interfaces.IElement> eligibleEventCollection = new Dictionary<LinkViewData.Interfaces.IElement, LinkViewData.Interfaces.IElement>();

            foreach (LinkViewData.Interfaces.IElement previousEvent in previousEvents)
            {
                foreach (LinkViewData.Interfaces.IElement currentEvent in nextEvents)
                {
                    // Pairs are matched with Equals, and the inner loop stops at the first match,
                    // so later next elements on the same pair are ignored.
                    if (previousEvent.MeasurementPair.Equals(currentEvent.MeasurementPair))
                    {
                        // Dictionary.Add throws on a duplicate key, so the previous list must not
                        // contain the same element twice.
                        eligibleEventCollection.Add(previousEvent, currentEvent);
                        break;
                    }
                }
            }

            return eligibleEventCollection;
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        private void Clear()
        {
            // Both checks allow Clear to run before Initialize has created the list or the graph.
            if (measurements != null)
            {
                measurements.Clear();
            }

            // The graph is cleared and disposed here, but the field still points to it.
            // InitLinkView clears and disposes it again before creating a new one.
            if (loopBackGraph != null)
            {
                loopBackGraph.Clear();
                loopBackGraph.Dispose();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnToggleErrorDetails control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnToggleErrorDetails_Click(object sender, EventArgs e)
        {
            // The toggle state is held only in the button text. Text equal to the "HideErrorTable"
            // resource means the table is showing and will be collapsed.
            if (btnToggleErrorDetails.Text == ServiceRepository.ResourceManager.GetString("HideErrorTable"))
            {
                this.HideErrorPanelUI();
            }
            else
            {
                this.SetErrorPanelUI();
            }
        }

        /// <summary>
        /// Hides the error panel UI.
        /// </summary>
        private void HideErrorPanelUI()
        {
            // The button text is set to the expand label, which is the state
            // btnToggleErrorDetails_Click reads next.
            btnToggleErrorDetails.Text = ServiceRepository.ResourceManager.GetString("UnHideErrorTable");
            pnlError.Height = 0;

            // FTB uses fixed heights that fit its 500×350 layout and also gives the link view its
            // height back. The desktop layout only shrinks the summary group.
            if (isFtb)
            {
                pnlLinkView.Height = 254;
                grbSummary.Height = 40;
            }
            else
            {
                // On the desktop the summary group is collapsed to HIDE_THEN_HEIGHT.
                grbSummary.Height = HIDE_THEN_HEIGHT;
            }
        }

        /// <summary>
        /// Sets the error panel UI.
        /// </summary>
        private void SetErrorPanelUI()
        {
            // The button text is set to the collapse label, so the next click hides the table
            // again.
            btnToggleErrorDetails.Text = ServiceRepository.ResourceManager.GetString("HideErrorTable");

            // On FTB the summary group is moved up to y = 235 and made 110 high, so the expanded
            // table stays within the fixed control height.
            if (isFtb)
            {
                pnlError.Height = 75;
                grbSummary.Location = new System.Drawing.Point(0, 235);
                grbSummary.Size = new System.Drawing.Size(500, 110);
            }
            else
            {
                // On the desktop the width is kept and only the group and panel heights grow.
                grbSummary.Size = new System.Drawing.Size(grbSummary.Width, 160);
                pnlError.Height = 117;
            }
        }

        /// <summary>
        /// Updates the link view.
        /// </summary>
        private void UpdateLinkView()
        {
            // The graph is reloaded from the full measurement list without restoring a selection;
            // the loop count and the element actions are then recomputed.
            loopBackGraph.UpdateLinkView(measurements);
            SetLoopToIdentifyData();
            EnableDisableLoopActionItemsForEvents();
        }

        /// <summary>
        /// Updates the link view.
        /// </summary>
        /// <param name="measureIndex">Index of the measure.</param>
        /// <param name="elementIndex">Index of the element.</param>
        private void UpdateLinkView(int measureIndex, int elementIndex)
        {
            loopBackGraph.UpdateLinkView(measurements, measureIndex, elementIndex);
            SetLoopToIdentifyData();
            EnableDisableLoopActionItemsForEvents();
        }

        /// <summary>
        /// Gets the element loop status.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="isForCableView">if set to <c>true</c> [is for cable view].</param>
        /// <returns></returns>
        private AllowLoopStatus GetElementLoopStatus(LinkViewData.Interfaces.IElement element, bool isForCableView)
        {
            // When the primary measurement is neither of the two OLM types checked below, the
            // status stays (false, false) and both actions are refused.
            AllowLoopStatus status = new AllowLoopStatus(false, false);
            Ralsanex.Olm.BaseLinkElement actualBaseLinkElement = null;

            // Sub-elements are resolved to the real element inside their group, because the loop
            // analysis works on base link elements.
            if (element.IsSubElement)
            {
                actualBaseLinkElement = OtdrOlmElementsOperations.GetActualSubElementInGroup(element);
            }
            else
            {
                actualBaseLinkElement = element.OriginalLinkElement;
            }

            // The bidirectional type is tested first, so a measurement that matches both checks
            // goes through the bidirectional analysis.
            if (element.MeasurementPair.PrimaryMeasurement is Ralsanex.Olm.OlmBidirectionalMeasurement)
            {
                BidirectionalLoopbackLinkAnalysis loopbackLinkAnalysis = new BidirectionalLoopbackLinkAnalysis(element.MeasurementPair.PrimaryMeasurement as Ralsanex.Olm.OlmBidirectionalMeasurement);

                // In cable view the analysis decides alone; fiber view adds limits taken from the
                // element's status.
                if (isForCableView)
                {
                    status.AllowLoopStart = loopbackLinkAnalysis.CanSetElementAsLoopStart(actualBaseLinkElement);
                    status.AllowLoopEnd = loopbackLinkAnalysis.CanSetElementAsLoopEnd(actualBaseLinkElement);
                }
                else
                {
                    // In fiber view an element flagged EndOfFiber cannot be a loop start, even if
                    // the analysis would allow it.
                    status.AllowLoopStart = loopbackLinkAnalysis.CanSetElementAsLoopStart(actualBaseLinkElement) && ((actualBaseLinkElement.Status & Ralsanex.Olm.LinkElementStatus.EndOfFiber) != Ralsanex.Olm.LinkElementStatus.EndOfFiber);
                    // In fiber view an element flagged NotOnLink cannot be a loop end.
                    status.AllowLoopEnd = loopbackLinkAnalysis.CanSetElementAsLoopEnd(actualBaseLinkElement) && ((actualBaseLinkElement.Status & Ralsanex.Olm.LinkElementStatus.NotOnLink) != Ralsanex.Olm.LinkElementStatus.NotOnLink);
                }
            }
            else if (element.MeasurementPair.PrimaryMeasurement is OlmMeasurement)
            {
                LoopbackLinkAnalysis loopbackLinkAnalysis = new LoopbackLinkAnalysis(element.MeasurementPair.PrimaryMeasurement as OlmMeasurement);
                if (isForCableView)
                {
                    status.AllowLoopStart = loopbackLinkAnalysis.CanSetElementAsLoopStart(actualBaseLinkElement);
                    status.AllowLoopEnd = loopbackLinkAnalysis.CanSetElementAsLoopEnd(actualBaseLinkElement);
                }
                else
                {
                    status.AllowLoopStart = loopbackLinkAnalysis.CanSetElementAsLoopStart(actualBaseLinkElement) && ((actualBaseLinkElement.Status & Ralsanex.Olm.LinkElementStatus.EndOfFiber) != Ralsanex.Olm.LinkElementStatus.EndOfFiber);
                    status.AllowLoopEnd = loopbackLinkAnalysis.CanSetElementAsLoopEnd(actualBaseLinkElement) && ((actualBaseLinkElement.Status & Ralsanex.Olm.LinkElementStatus.NotOnLink) != Ralsanex.Olm.LinkElementStatus.NotOnLink);
                }
            }

            // The loop analysis objects are made anew for every call; only their answers are kept
            // in the returned status.
            return status;
        }

        /// <summary>
        /// Sets the element loop start.
        /// </summary>
        /// <param name="elements"></param>
        private void SetElementLoopStart(LinkViewData.Interfaces.IElement element)
        {
            // The same sub-element lookup is used as in GetElementLoopStatus, so the element
            // checked and the element marked are the same one.
            Ralsanex.Olm.BaseLinkElement actualBaseLinkElement = null;

            if (element.IsSubElement)
            {
                actualBaseLinkElement = OtdrOlmElementsOperations.GetActualSubElementInGroup(element);
            }
            else
            {
                actualBaseLinkElement = element.OriginalLinkElement;
            }

            // A bidirectional measurement is marked through the bidirectional analysis, and the
            // method returns at once.
            if (element.MeasurementPair.PrimaryMeasurement is Ralsanex.Olm.OlmBidirectionalMeasurement)
            {
                BidirectionalLoopbackLinkAnalysis loopbackLinkAnalysis = new BidirectionalLoopbackLinkAnalysis(element.MeasurementPair.PrimaryMeasurement as Ralsanex.Olm.OlmBidirectionalMeasurement);
                loopbackLinkAnalysis.SetElementAsLoopStart(actualBaseLinkElement);
                return;
            }

            // For other types, only an OlmMeasurement is marked; any other measurement type leaves
            // the element unchanged.
            if (element.MeasurementPair.PrimaryMeasurement is OlmMeasurement)
            {
                LoopbackLinkAnalysis loopbackLinkAnalysis = new LoopbackLinkAnalysis(element.MeasurementPair.PrimaryMeasurement as OlmMeasurement);
                loopbackLinkAnalysis.SetElementAsLoopStart(actualBaseLinkElement);
            }
        }

        /// <summary>
        /// Sets the element loop end.
        /// </summary>
        /// <param name="element"></param>
        private void SetElementLoopEnd(LinkViewData.Interfaces.IElement element)
        {
            // The element is resolved as in SetElementLoopStart, so a start and an end set on one
            // grouped element reach the same sub-element.
            Ralsanex.Olm.BaseLinkElement actualBaseLinkElement;

            if (element.IsSubElement)
            {
                actualBaseLinkElement = OtdrOlmElementsOperations.GetActualSubElementInGroup(element);
            }
            else
            {
                actualBaseLinkElement = element.OriginalLinkElement;
            }

            // The same type dispatch is used as for loop starts; other measurement types are
            // ignored.
            if (element.MeasurementPair.PrimaryMeasurement is Ralsanex.Olm.OlmBidirectionalMeasurement)
            {
                BidirectionalLoopbackLinkAnalysis loopbackLinkAnalysis = new BidirectionalLoopbackLinkAnalysis(element.MeasurementPair.PrimaryMeasurement as Ralsanex.Olm.OlmBidirectionalMeasurement);
                loopbackLinkAnalysis.SetElementAsLoopEnd(actualBaseLinkElement);
            }
            else if (element.MeasurementPair.PrimaryMeasurement is OlmMeasurement)
            {
                LoopbackLinkAnalysis loopbackLinkAnalysis = new LoopbackLinkAnalysis(element.MeasurementPair.PrimaryMeasurement as OlmMeasurement);
                loopbackLinkAnalysis.SetElementAsLoopEnd(actualBaseLinkElement);
            }
        }

        /// <summary>
        /// Sets the element loop middle.
        /// </summary>
        /// <param name="element"></param>
        private void SetElementLoopMiddle(LinkViewData.Interfaces.IElement element)
        {
            Ralsanex.Olm.BaseLinkElement actualBaseLinkElement = null;

            if (element.IsSubElement)
            {
                actualBaseLinkElement = OtdrOlmElementsOperations.GetActualSubElementInGroup(element);
            }
            else
            {
                actualBaseLinkElement = element.OriginalLinkElement;
            }

            if (element.MeasurementPair.PrimaryMeasurement is Ralsanex.Olm.OlmBidirectionalMeasurement)
            {
                BidirectionalLoopbackLinkAnalysis loopbackLinkAnalysis = new BidirectionalLoopbackLinkAnalysis(element.MeasurementPair.PrimaryMeasurement as Ralsanex.Olm.OlmBidirectionalMeasurement);
                loopbackLinkAnalysis.SetElementAsLoopStart(actualBaseLinkElement);
                loopbackLinkAnalysis.SetElementAsLoopEnd(actualBaseLinkElement);
            }
            else if (element.MeasurementPair.PrimaryMeasurement is OlmMeasurement)
            {
                LoopbackLinkAnalysis loopbackLinkAnalysis = new LoopbackLinkAnalysis(element.MeasurementPair.PrimaryMeasurement as OlmMeasurement);
                loopbackLinkAnalysis.SetElementAsLoopStart(actualBaseLinkElement);
                loopbackLinkAnalysis.SetElementAsLoopEnd(actualBaseLinkElement);
            }
        }

        /// <summary>
        /// Gets the direction string.
        /// </summary>
        /// <param name="direction">The direction.</param>
        /// <returns></returns>
        private string GetDirectionString(MeasurementDirection direction)
        {
            // AB gives "A->B", BA gives "B->A", and any other direction leaves an empty cell in
            // the error grid.
            string directionString = string.Empty;

            switch (direction)
            {
                case MeasurementDirection.AB:
                    directionString = "A->B";
                    break;
                case MeasurementDirection.BA:
                    directionString = "B->A";
                    break;
            }

            return directionString;
        }

        /// <summary>
        /// Handles the Click event of the txtloopLength control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txtloopLength_Click(object sender, EventArgs e)
        {
            // The flag set in txtloopLength_Enter makes only the first click after focus arrives
            // select all the text again; later clicks place the caret as usual.
            if (txtLoopLengthActivated)
            {
                SelectTxtloopLength();
                // The flag is cleared so the text is not selected again on every click.
                txtLoopLengthActivated = false;
            }
        }

        /// <summary>
        /// Selects the txtloop length.
        /// </summary>
        private void SelectTxtloopLength()
        {
            // An empty box has nothing to select, so it is left as it is.
            if (!string.IsNullOrEmpty(txtloopLength.Text))
            {
                txtloopLength.Select(0, txtloopLength.Text.Length);
            }
        }

        #region Validation

        /// <summary>
        /// Validates the loop length value.
        /// </summary>
        /// <returns></returns>
        private bool ValidateLoopLengthValue()
        {
            bool success = false;

            // 1. Minimum Length And Maximum Length is ALWAYS in Meters
            maximumLooplength = Math.Abs(OlmFileProcessing.TransformValueByMeters(5000, ServiceRepository.ApplicationSetting.DistanceUnit));

            // 2. txtLooplength.Text value is always in the current unit.
            double enteredValue = double.NaN;

            // Each failure path shows a warning and puts back the text saved in Tag, the last
            // accepted value. Tag is first set in InitLoopbackLocalizationSettings, so validation
            // expects that to have run.
            if (!string.IsNullOrEmpty(txtloopLength.Text))
            {
                // double.TryParse uses the current culture, so the decimal separator must match
                // the user's regional settings.
                if (double.TryParse(txtloopLength.Text, out enteredValue))
                {
                    // The accepted range is 0 to maximumLooplength inclusive, in the display unit;
                    // both 0 and the maximum are valid.
                    if (enteredValue <= maximumLooplength
                        && enteredValue >= 0)
                    {
                        // The accepted value is reformatted with the number of decimals for its
                        // size, and that text is stored as the new fallback. Example: if the
                        // helper returns 2 for 12.3456, the box and Tag both become "12.35".
                        int significantFigure = OlmFileProcessing.GetSigificantDigitForLinkLength(enteredValue);

                        // Display Value : Always Has the Significant Figures
                        txtloopLength.Tag = txtloopLength.Text = enteredValue.ToString("F" + significantFigure);

                        success = true;
                    }
                    else
                    {
                        // The message shows the limits formatted in the current distance unit, 0
                        // and 5000, so the user sees them in the unit being typed.
                        MessageBox.Show(String.Format(Resources.InvalidRange_Message,
                            ServiceRepository.ResourceManager.GetString("LoopLength"),
                            OtdrFormatter.CurrentFormatter.FormatDistance(0),
                            OtdrFormatter.CurrentFormatter.FormatDistance(5000)),
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Putting back the last good value, and cancelling in
                        // txtloopLength_Validating, keeps an out-of-range number from being saved.
                        txtloopLength.Text = txtloopLength.Tag.ToString();
                    }
                }
                else
                {
                    // Text that cannot be parsed gets a general invalid-value warning and is reset
                    // to the last good value.
                    MessageBox.Show(Resources.InvalidValue,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    txtloopLength.Text = txtloopLength.Tag.ToString();
                }
            }
            else
            {
                // An empty box is rejected with its own message instead of being treated as zero.
                MessageBox.Show(ServiceRepository.ResourceManager.GetString("LoopLengthEmpty_Message"),
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                txtloopLength.Text = txtloopLength.Tag.ToString();
            }

            return success;
        }

        #endregion Validation

        #region To load the values from preference

        /// <summary>
        /// Initializes the loopback localization settings.
        /// </summary>
        private void InitLoopbackLocalizationSettings()
        {
            // The radio buttons start in the stored mode; anything other than Automatic counts as
            // manual.
            if (objIolmProperties.LoopBackMode == LinkViewData.LinkViewData.LoopbackCreationMode.Automatic)
            {
                rbAutomatic.Checked = true;
            }
            else
            {
                rbManual.Checked = true;
            }

            // The unit label shows the name of the application's distance unit enum value.
            string distanceunit = ServiceRepository.ApplicationSetting.DistanceUnit.ToString();

            // The shared formatter is set to the application's distance unit, so distances that
            // ValidateLoopLengthValue formats later use the same unit as the textbox.
            OtdrFormatter.CurrentFormatter.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;

            double displayValue = double.NaN;
            // The stored loop length is in metres. It is turned into the display unit here, and
            // SaveLoopback turns it back the other way.
            double valueInMeters = objIolmProperties.LoopLength;
            var displayUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            displayValue = Ralsanex.Kernos.Convert.ToUnit(valueInMeters, Unit.m, displayUnit);

            // The stored value is formatted with the same rule ValidateLoopLengthValue uses, so an
            // unchanged value keeps the same text.
            int significantFigure = OlmFileProcessing.GetSigificantDigitForLinkLength(displayValue);
            // Tag is set together with Text, which gives validation a fallback before the user
            // types anything.
            txtloopLength.Tag = txtloopLength.Text = displayValue.ToString("F" + significantFigure);
            lblDistanceUnit.Text = distanceunit;
        }

        /// <summary>
        /// Loopbacks the mode changed.
        /// </summary>
        private void LoopbackModeChanged()
        {
            // The manual action items are refreshed first, so switching to automatic disables them
            // and switching to manual enables them according to the current selection.
            enableDisableOnLinkElementSelection();

            // Automatic mode needs the loop length, so its input is enabled. Next is allowed once
            // measurements exist.
            if (rbAutomatic.Checked)
            {
                txtloopLength.Enabled = true;
                lblLoopLength.Enabled = true;
                lblDistanceUnit.Enabled = true;

                // Before Initialize has built the list, measurements may be null; then Next is
                // left unchanged.
                if (measurements != null && measurements.Count > 0)
                {
                    NextSupported = true;
                }
            }
            else
            {
                // Manual mode ignores the loop length, so its input is disabled. Next is cleared
                // and turned on again only by the checks below.
                txtloopLength.Enabled = false;
                lblLoopLength.Enabled = false;
                lblDistanceUnit.Enabled = false;
                NextSupported = false;

                // Without a graph no section can be selected, so the section button is turned off.
                if (loopBackGraph == null)
                {
                    btnSetLoopSection.Enabled = false;
                }

                // This uses the same count comparison as SetLoopToIdentifyData, with null checks
                // added because the graph or file list may not exist yet.
                if (creationType == LoopbackCreationType.RawMeasurement)
                {
                    // Every reference is checked for null before the counts are compared. The
                    // constructor's path through Initialize can reach this before the graph or the
                    // virtual files exist.
                    if (dataModel != null
                        && dataModel.FilesToProcessForLoopback != null
                        && loopBackGraph != null
                        && dataModel.FilesToProcessForLoopback.Count > 0
                        && dataModel.FilesToProcessForLoopback.Count != loopBackGraph.LoopToIdentifyCount)
                    {
                        NextSupported = true;
                    }
                }
                else
                {
                    // In existing-file mode the comparison uses the measurement count instead of
                    // the virtual file count.
                    if (measurements != null && loopBackGraph != null
                        && measurements.Count > 0 && measurements.Count != loopBackGraph.LoopToIdentifyCount)
                    {
                        NextSupported = true;
                    }
                }
            }
        }

        #endregion To load the values from preference

        #region Events

        /// <summary>
        /// Handles the Clicked event of the rbAutomatic control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rbLoopbackMode_Clicked(object sender, EventArgs e)
        {
            // Both radio buttons share this handler. Their Checked state is already updated when
            // Click fires, so LoopbackModeChanged reads the new mode.
            LoopbackModeChanged();
        }

        /// <summary>
        /// Saves the loopback.
        /// </summary>
        private void SaveLoopback()
        {
            // The stored length is always in metres, whatever unit is shown.
            double valueInMeters = double.NaN;
            double values = System.Convert.ToDouble(txtloopLength.Text);
            var unit = ServiceRepository.ApplicationSetting.DistanceUnit;
            // The value is turned from the display unit back into metres, so the next
            // InitLoopbackLocalizationSettings shows the same length in any unit.
            valueInMeters = Ralsanex.Kernos.Convert.ToUnit(values, unit, Unit.m);
            objIolmProperties.LoopLength = valueInMeters;

            // The mode is saved with the length, so the next time this step opens it starts in the
            // same mode.
            if (rbAutomatic.Checked)
            {
                objIolmProperties.LoopBackMode = LinkViewData.LinkViewData.LoopbackCreationMode.Automatic;
            }
            else
            {
                objIolmProperties.LoopBackMode = LinkViewData.LinkViewData.LoopbackCreationMode.Manual;
            }
        }

        /// <summary>
        /// Handles the Validating event of the txtloopLength control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void txtloopLength_Validating(object sender, CancelEventArgs e)
        {
            // Cancelling the Validating event keeps focus in the textbox until the value is valid;
            // ValidateLoopLengthValue has already put back the last accepted text.
            if (!ValidateLoopLengthValue())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the Enter event of the txtloopLength control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txtloopLength_Enter(object sender, EventArgs e)
        {
            // The text on entry is kept in originalValue.
            originalValue = txtloopLength.Text;
            txtloopLength.SelectAll();
            // When focus arrives by mouse, the click that follows would undo SelectAll. The flag
            // lets txtloopLength_Click select the text again once.
            txtLoopLengthActivated = true;
        }

        #endregion Events

        /// <summary>
        /// Handles the Paint event of the grbManual control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        private void grbManual_Paint(object sender, PaintEventArgs e)
        {
            // The frames are drawn on every repaint of the group box, so they stay visible after
            // it is redrawn.
            SetRectanges();
        }

        /// <summary>
        /// Sets the rectanges.
        /// </summary>
        private void SetRectanges()
        {
            // The brush, pen and graphics are all disposed when drawing finishes, so nothing is
            // held between repaints.
            using (SolidBrush solidBrush = new SolidBrush(System.Drawing.Color.Black))
            {
                using (Pen pen = new Pen(solidBrush))
                {
                    using (Graphics graphics = grbManual.CreateGraphics())
                    {
                        // Both frames start 15 pixels from the top. The same 15 is also used as
                        // the gap between the two frames.
                        int xAxisRectangle1 = 15;
                        int yAxisRectangle1 = 15;
                        // Each frame starts 5 pixels to the left of its radio button, so it
                        // follows the designer layout.
                        int xAxisRectangleStart1 = rbAutomatic.Location.X - 5;
                        int xAxisRectangleStart2 = rbManual.Location.X - 5;
                        // Example: with rbAutomatic at x = 10 and rbManual at x = 150, the starts
                        // are 5 and 145 and the first width is 145 − (5 + 15) = 125.
                        int rectangle1Width = (xAxisRectangleStart2 - (xAxisRectangleStart1 + yAxisRectangle1));
                        // The second frame reaches 5 pixels past the right edge of the section
                        // button, so it encloses the manual controls.
                        int rectangle2Width = (btnSetLoopSection.Location.X + btnSetLoopSection.Width) - xAxisRectangleStart2 + 5;
                        // Both frames are the group height minus 25, which leaves room for the
                        // caption at the top and a margin at the bottom.
                        int rectangleHeight = grbManual.Height - 25;
                        graphics.DrawRectangle(pen, new Rectangle(new Point(xAxisRectangleStart1, xAxisRectangle1), new Size(rectangle1Width, rectangleHeight)));
                        graphics.DrawRectangle(pen, new Rectangle(new Point(xAxisRectangleStart2, xAxisRectangle1), new Size(rectangle2Width, rectangleHeight)));
                    }
                }
            }
        }

        /// <summary>
        /// Sets the bidir bothway tolerance_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The E.</param>
        private void btnSetTolerance_Click(object sender, EventArgs e)
        {
            // The dialog is modal and is disposed by the using block.
            using (SetTolerance objSetTolerance = new SetTolerance())
            {
                // The handler is attached only while the dialog is open and removed right after,
                // so a disposed dialog keeps no reference to this control.
                objSetTolerance.ToleranceModified += dialog_ToleranceModified;
                objSetTolerance.ShowDialog(this);
                // Any ToleranceModified raised while the dialog is open has already been handled
                // before this line runs.
                objSetTolerance.ToleranceModified -= dialog_ToleranceModified;
            }
        }

        /// <summary>
        /// Handles the ToleranceModified event of the dialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void dialog_ToleranceModified(object sender, EventArgs e)
        {
            // With no measurements a new tolerance changes nothing that is shown, so no rebuild is
            // done.
            if (measurements != null && measurements.Count > 0)
            {
                // In raw mode the virtual files depend on the tolerance, so the whole step is
                // rebuilt through Initialize. In existing-file mode only the graph is reloaded.
                if (creationType == LoopbackCreationType.RawMeasurement)
                {
                    Initialize();
                }
                else
                {
                    UpdateLinkView();
                }
            }
        }
   

        /// <summary>
        /// Empties the measurement list and clears and disposes the graph through Clear, the same
        /// routine the control's Dispose runs.
        /// </summary>
        public void ClearResults()
        {
            Clear();
        }
    }
}
