/*
 * Runs a multi-step loopback creation dialog: a row of StepOverview buttons in the top group box,
 * one per IStep, and a main panel showing the active step's UserControl. Both Next and a
 * StepOverview's StepSelected event go through LoadControl, which finalizes the step being left,
 * advances the target's status, refreshes neighbouring overviews and re-applies the rules for
 * which step buttons are enabled. Steps push NextSupported and Link2 label changes back through
 * events hooked in the constructor. The shared ProcessCommonData holds the keep-original flag
 * bound to the checkbox, and its measurement collections are cleared when the dialog ends through
 * Next on the last step or through Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.FastReporter.Loopback.Interfaces;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.Loopback.Classes;

namespace Ralsanex.FastReporter.Loopback.UI
{
    public sealed partial class LoopbackForm : Form
    {
        #region Members

        /// <summary>
        /// Shared process data from the caller; its measurement collections are cleared and the
        /// reference dropped when the dialog finishes or is cancelled.
        /// </summary>
        ProcessCommonData commonData;
        /// <summary>
        /// Vertical position of every StepOverview inside grpBoxSteps; only the horizontal offset
        /// changes from step to step.
        /// </summary>
        private readonly int yOffSet = 20;
        /// <summary>
        /// Ordered steps; a step's index here is also its key in stepIdOverview, because
        /// BuildLeftPanel adds them in the same order.
        /// </summary>
        readonly List<IStep> steps;
        /// <summary>
        /// Maps step index to its overview button, so EnableDisableSteps and RefreshTopPanel can
        /// reach neighbours by position.
        /// </summary>
        readonly Dictionary<int, StepOverview> stepIdOverview = new();
        /// <summary>
        /// The step last shown by LoadControl; btnNext_Click uses its index to find the following
        /// step.
        /// </summary>
        IStep? currentStep = null;
        /// <summary>
        /// True on the physical Ftb1 platform; selects the alternate bottom-panel layout and the
        /// non-overlapping step spacing.
        /// </summary>
        private readonly bool isFtb;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructors
        /// </summary>
        public LoopbackForm()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            // Runs before the chained constructor assigns steps, so steps is still null here and
            // no overviews are built; the second constructor calls it again.
            BuildLeftPanel();

            // Ftb1 maximizes the window, while FtbPro and Ftb1V2 use a fixed size of 1284 by 609.
            if (PlatformDetectionService.GetInstance().OnPhysicalFtb1)
            {
                WindowState = FormWindowState.Maximized;
            }

            if (PlatformDetectionService.GetInstance().OnPhysicalFtbPro)
            {
                Size = new(1284, 609);
            }

            if (PlatformDetectionService.GetInstance().OnPhysicalFtb1V2)
            {
                Size = new(1284, 609);
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor for designer setup and sizing, then builds the
        /// step overviews and hooks the step events.
        /// </summary>
        public LoopbackForm(List<IStep> steps, string strCaptionName, ProcessCommonData commonData) : this()
        {
            this.commonData = commonData;
            this.steps = steps;

            // Assigned before BuildLeftPanel runs, because the spacing between overviews depends
            // on it.
            isFtb = PlatformDetectionService.GetInstance().OnPhysicalFtb1;

            // The caption combines the supplied name with the localized direction text chosen from
            // CreationType.
            string strLoopbackCreationType = commonData.CreationType == LoopbackCreationType.Bidirectional ? Properties.Resources.Bidirectional : Properties.Resources.Unidirectional;

            Text = string.Format(Properties.Resources.NewLoopbackFormCaption, strCaptionName, strLoopbackCreationType);
            BuildLeftPanel();
            SubscribeToStepEvents();

            // On Ftb1 the bottom-left panel is undocked so it can be repositioned, the label gets
            // its text and position, and the panel is docked to fill again.
            if (isFtb)
            {
                pnlBottom.Size = new(963, 38);
                pnlBottomLeft.Dock = DockStyle.None;
                pnlBottomLeft.Location = new(3, 0);
                lblLink2CannotUsed.Text = Properties.Resources.Link2CannotUsed;
                lblLink2CannotUsed.Location = new(12, 0);
                pnlBottomLeft.Dock = DockStyle.Fill;
            }
        }

        #endregion

        #region Private methods

        private void SubscribeToStepEvents()
        {
            
            // Handlers go on every step, not only the active one.
            foreach (var item in steps)
            {
                item.NextSupportedChanged += step_NextSupportedChanged;
                item.DisplayLabelForLink2SelectionSelectionChanged += step_DisplayLabelForLink2SelectionSelectionChanged;
            }
        }

        /// <summary>
        /// Shows or hides the Link2 notice according to whichever step raised the event; senders
        /// that are not IStep are ignored.
        /// </summary>
        private void step_DisplayLabelForLink2SelectionSelectionChanged(object sender, EventArgs e)
        {
            IStep? step = sender as IStep;
            if (step != null)
            {
                lblLink2CannotUsed.Visible = step.DisplayLabelForLink2Selection;
            }
        }

        /// <summary>
        /// Build Left Panel Controls
        /// </summary>
        private void BuildLeftPanel()
        {
            // Does nothing while steps is null, which is the case on the call from the
            // parameterless constructor.
            if (steps != null)
            {
                int xOffSet = 5;
                int iStepId = 0;
                foreach (IStep item in steps)
                {
                    StepOverview stepOverview = new(item);
                    stepOverview.StepSelected += new StepSelected(obj_StepSelected);
                    stepOverview.Location = new(xOffSet, yOffSet);

                    grpBoxSteps.Controls.Add(stepOverview);

                    // The key is the step's position in steps, which other methods rely on when
                    // they index stepIdOverview[i].
                    stepIdOverview.Add(iStepId, stepOverview);

                    if (isFtb)
                    {
                        xOffSet += stepOverview.Width;
                    }
                    else
                    {
                        // Off Ftb1, neighbouring overviews overlap by 10 pixels: with a width of
                        // 100 the x positions run 5, 95, 185, against 5, 105, 205 on Ftb1.
                        xOffSet = xOffSet + stepOverview.Width - 10;
                    }
                    
                    iStepId++;
                }
            }
        }

        /// <summary>
        /// Refresh Top panel, giving each step overview its previous and next steps
        /// </summary>
        /// <param name="currentStep"></param>
        /// <param name="refreshType"></param>
        private void RefreshTopPanel(IStep currentStep, TopPanelRefreshControlsType refreshType)
        {
            if (steps != null)
            {
                // Steps are located by Name; FindIndex returns the first match.
                int currentIndex = steps.FindIndex(s => s.Name == currentStep.Name);

                if (grpBoxSteps.Controls.Count > 0)
                {
                    foreach (Control control in grpBoxSteps.Controls)
                    {
                        StepOverview? stepOverview = control as StepOverview;
                        int thisStepIndex = steps.FindIndex(s => stepOverview != null && s.Name == stepOverview.Step.Name);

                        // LeftOnly keeps overviews at or before the current index, RightOnly those
                        // at or after it, and any other type keeps all; with current index 2,
                        // LeftOnly refreshes 0 to 2 and RightOnly 2 onward, so the current
                        // overview is refreshed by both passes.
                        if ((refreshType != TopPanelRefreshControlsType.LeftOnly || thisStepIndex <= currentIndex) &&
                            (refreshType != TopPanelRefreshControlsType.RightOnly || thisStepIndex >= currentIndex))
                        {
                            if (stepOverview != null)
                            {
                                // The neighbour positions come from the dictionary key rather than
                                // from thisStepIndex.
                                int stepIndex = stepIdOverview.First(s => s.Value == stepOverview).Key;

                                // The first overview gets no previous step, middle ones get both
                                // neighbours, and the last one is refreshed with no arguments.
                                if (stepIndex < stepIdOverview.Count - 1)
                                {
                                    if (stepIndex == 0)
                                    {
                                        stepOverview.RefreshStep(null, steps[stepIndex + 1]);
                                    }
                                    else
                                    {
                                        stepOverview.RefreshStep(steps[stepIndex - 1], steps[stepIndex + 1]);
                                    }
                                }
                                else
                                {
                                    stepOverview.RefreshStep();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enable/Disable Step Buttons
        /// </summary>
        /// <param name="step"></param>
        private void EnableDisableSteps(IStep step)
        {
            // Indices into steps are used directly as stepIdOverview keys.
            int currentIndex = steps.IndexOf(step);

            // A step that does not allow going back locks every earlier step: their
            // PreviousSupported is cleared and their overview buttons are disabled.
            if (!step.PreviousSupported && currentIndex != -1)
            {
                for (int i = 0; i < currentIndex; i++)
                {
                    steps[i].PreviousSupported = false;
                    stepIdOverview[i].EnableDisableButton(false);
                }
            }

            // Without Next support, every later step is reset to UnInitialized and its button
            // disabled, so its next LoadControl moves it to Initialized again.
            if (!step.NextSupported)
            {
                if (currentIndex != -1)
                {
                    for (int i = currentIndex + 1; i < steps.Count; i++)
                    {
                        stepIdOverview[i].Step.StepStatus = StepStatus.UnInitialized;
                        stepIdOverview[i].EnableDisableButton(false);
                    }
                }
            }
            else
            {
                // Only the immediately following button is enabled; steps further ahead keep their
                // state.
                if (stepIdOverview.Count > 0 && currentIndex != steps.Count - 1)
                {
                    stepIdOverview[currentIndex + 1].EnableDisableButton(step.NextSupported);
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Relies on the field set by LoadControl; if no step has been loaded, IndexOf gives -1
            // and, for a non-empty list, nothing happens.
            int currentIndex = steps.IndexOf(currentStep);

            // On the last step Next acts as OK: the measurement collections are cleared, the
            // shared data dropped and the dialog closed with DialogResult.OK.
            if (currentIndex == steps.Count - 1)
            {
                commonData.MeasurementPairCollection.Clear();
                commonData.MeasurementCollection.Clear();
                commonData = null;

                Close();

                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                if (currentIndex != -1)
                {
                    if (currentIndex + 1 < steps.Count)
                        LoadControl(steps[currentIndex + 1]);
                }
            }
        }

        /// <summary>
        /// May be raised by any step, not only the active one; it re-applies the enable rules from
        /// that step and copies its NextSupported onto Next.
        /// </summary>
        private void step_NextSupportedChanged(object sender, EventArgs e)
        {
            IStep? step = sender as IStep;

            if (step != null)
            {
                // Enable Disable Steps
                EnableDisableSteps(step);
                btnNext.Enabled = step.NextSupported;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is also the form's CancelButton and carries DialogResult.Cancel, so
            // pressing Escape ends up here as well.
            if (commonData != null && commonData.MeasurementPairCollection != null)
            {
                commonData.MeasurementPairCollection.Clear();
            }

            if (commonData != null && commonData.MeasurementCollection != null)
            {
                commonData.MeasurementCollection.Clear();
            }

            commonData = null;

            Close();
        }

        private void LoopbackForm_Load(object sender, EventArgs e)
        {
            // If the stored value is true, setting Checked raises CheckedChanged, which writes the
            // same value back.
            chkboxKeepOriginal.Checked = commonData.KeepOriginalFilesInCurrentProject;
        }

        /// <summary>
        /// Notify form that a different step has been selected
        /// </summary>
        /// <param name="step"></param>
        private void obj_StepSelected(IStep step)
        {
            LoadControl(step);
        }

        /// <summary>
        /// Load the control based on the step user selected
        /// </summary>
        public void LoadControl(IStep step)
        {
            // Step buttons and Next stay disabled while the switch runs and are re-enabled at the
            // end.
            pnlTop.Enabled = false;
            btnNext.Enabled = false;

            bool currentControlSelected = false;
            int stepIndex = steps.IndexOf(step);

            if (pnlMain.Controls.Count > 0)
            {
                // The outgoing step is taken from the control in pnlMain, not from the currentStep
                // field, which this local hides inside this block.
                IStep? currentStep = pnlMain.Controls[0] as IStep;
                int currentStepIndex = steps.IndexOf(currentStep);

                //Save Control
                if (currentStep != null)
                {
                    if (currentStep == step)
                    {
                        currentControlSelected = true;
                    }
                    else
                    {
                        // Jumping forward by more than one step runs Initialize and BuildResult on
                        // the outgoing step and on every step up to the one before the target;
                        // going from index 1 to 4 covers 1, 2 and 3.
                        if (currentStepIndex < stepIndex - 1)
                        {
                            for (int i = currentStepIndex; i <= stepIndex - 1; i++)
                            {
                                steps[i].Initialize();
                                steps[i].BuildResult();
                            }
                        }
                        else if (currentStepIndex > stepIndex)
                        {
                            // Going backward either discards the outgoing step's progress, if it
                            // asks for that, or keeps it by building its result.
                            if (currentStep.ResetNextSupportedIfPreviousStepSelected)
                            {
                                currentStep.NextSupported = false;
                                currentStep.ReleaseResources();
                            }
                            else
                            {
                                currentStep.BuildResult();
                            }
                        }
                        else
                        {
                            // Moving to the directly following step only builds the outgoing
                            // step's result.
                            currentStep.BuildResult();
                        }

                        currentStep.IsActiveStep = false;
                        // The outgoing step counts as Completed only if it still allows Next;
                        // otherwise it stays Started.
                        if (currentStep.NextSupported)
                        {
                            currentStep.StepStatus = StepStatus.Completed;
                        }
                        else
                        {
                            currentStep.StepStatus = StepStatus.Started;
                        }
                    }
                }

                // Reselecting the step already shown keeps its control and skips the later
                // Initialize.
                if (!currentControlSelected)
                {
                    pnlMain.Controls.Clear();
                }
            }

            // For Build Left Step buttons
            if (step.StepStatus == StepStatus.UnInitialized)
            {
                // Status only moves forward: a first visit takes UnInitialized to Initialized, a
                // second takes Initialized to Started, and Started or Completed are kept.
                step.StepStatus = StepStatus.Initialized;
            }
            else if (step.StepStatus == StepStatus.Initialized)
            {
                step.StepStatus = StepStatus.Started;
            }

            // Assign Active step
            step.IsActiveStep = true;

            // Enable Disable Steps
            EnableDisableSteps(step);

            // Update the Top panel
            RefreshTopPanel(step, TopPanelRefreshControlsType.LeftOnly);

            // From here on currentStep means the field, which btnNext_Click reads.
            currentStep = step;
            stepIndex = steps.IndexOf(currentStep);

            // Reaching the last step disposes every other step and relabels Next as OK, and
            // btnNext_Click then treats the click as finishing.
            if (stepIndex == steps.Count - 1)
            {
                steps.ForEach(stepToDispose =>
                {
                    if (steps.IndexOf(stepToDispose) != steps.Count - 1)
                    {
                        stepToDispose.Dispose();
                    }
                });
                btnNext.Text = Properties.Resources.OK;
            }

            // Handles queued window messages, such as repaints of the refreshed overviews, before
            // the step's control is added.
            Application.DoEvents();

            //Show Control
            UserControl? control = step as UserControl;
            // A step that is not a UserControl is still initialized, but nothing is shown in
            // pnlMain.
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                pnlMain.Controls.Add(control);

                ActiveControl = control;
                control.Focus();
            }

            if (!currentControlSelected)
            {
                // Initialize runs after the control is added and before Next is enabled, so its
                // effect on NextSupported is picked up below.
                step.Initialize();
                chkboxKeepOriginal.Visible = step.DisplayKeepOriginalFilesInCurrentProject;
                lblLink2CannotUsed.Visible = step.DisplayLabelForLink2Selection;
            }

            // The overviews on the right are refreshed after Initialize, those on the left before
            // it.
            RefreshTopPanel(step, TopPanelRefreshControlsType.RightOnly);

            // The enable rules are applied a second time because Initialize may have changed
            // PreviousSupported or NextSupported.
            EnableDisableSteps(step);

            btnNext.Enabled = step.NextSupported;

            pnlTop.Enabled = true;
        }

        private void chkboxKeepOriginal_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the checkbox state straight into the shared commonData.
            commonData.KeepOriginalFilesInCurrentProject = chkboxKeepOriginal.Checked;
        }

        #endregion
    }
}
