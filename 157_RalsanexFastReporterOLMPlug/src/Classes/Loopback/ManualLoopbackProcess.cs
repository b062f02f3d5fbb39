using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Loopback;
using Ralsanex.FastReporter.Loopback.Interfaces;
using Ralsanex.FastReporter.Loopback.UI;
using Ralsanex.FastReporter.OLMPlug.Classes.Loopback;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OLMPlug;
using Ralsanex.FastReporter.Common.UI.Controls;

namespace Ralsanex.FastReporter.OLMPlug.Classes.Loopback
{
    /// <summary>
    /// To handle loopback process when we create loopback from OLM
    /// </summary>
    /// <typeparam name="T">The measurement collection (uni- or bidirectional) the files are made from</typeparam>
    internal class ManualLoopbackProcess<T> : ProcessBase<T>
    {
        /// <summary>
        /// Plug data
        /// </summary>
        internal PlugData PlugSpecificData { get; }

        /// <summary>
        /// Held so the Shown handler can close the modal bar once the files are saved.
        /// </summary>
        private ActivityBar activityBar;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManualLoopbackProcess{T}"/> class
        /// </summary>
        /// <param name="commonResourceManager">
        /// The Common Resource manager.
        /// </param>
        /// <param name="lbCreationType">The loopback creation type</param>
        /// <param name="modeAndExtension">A mapping of extensions to loopback creation types</param>
        public ManualLoopbackProcess(ResourceManager commonResourceManager,
            LoopbackCreationType lbCreationType,
            Dictionary<LoopbackCreationType, string> modeAndExtension) :
            base(commonResourceManager, lbCreationType, modeAndExtension, true, false)
        {
            this.PlugSpecificData = new PlugData();
        }

        /// <summary>
        /// Adds the plug's own steps around the common steps and runs the wizard modally. Nothing
        /// happens when no steps are enabled. On OK the files are saved under a modal activity bar.
        /// On cancel the loopback data is cleared and the graph refreshed.
        /// </summary>
        private void ProcessSteps()
        {
            //we will skip the step if the Steps.Count is zero. i.e. if all steps are disabled
            if (this.Steps.Count > 0)
            {
                IStep beforeLoopbackStep = new LoopbackBefore(this.PlugSpecificData);
                this.Steps.Add(beforeLoopbackStep);

                // Documentation and overview steps are found by their localized caption, so a
                // change to these resource strings silently skips the wiring.
                IStep docStep = this.Steps.Find(
                    s => s.StepCaption == ServiceRepository.CommonResourceManager.GetString("AutoDocStepCaption"));

                ICustomControls documentationStep = docStep as ICustomControls;

                if (documentationStep != null)
                {
                    //Custom control in first step
                    LoopbackConfiguration configurationLoopbackStep = new LoopbackConfiguration(
                        this.PlugSpecificData) { Dock = DockStyle.Fill };

                    configurationLoopbackStep.ApplyConfigCheckedChanged +=
                        (a, b) => { documentationStep.NextSupportedByCustomControl = configurationLoopbackStep.EnableNextButton; };

                    documentationStep.AddControl(configurationLoopbackStep);
                }

                IStep overviewStep = this.Steps.Find(
                    s => s.StepCaption == ServiceRepository.CommonResourceManager.GetString("OverviewStepCaption"));

                if (overviewStep != null)
                {
                    //Loopback before step is in bidirection of overview step.
                    beforeLoopbackStep.RequiredSteps.Add(overviewStep);
                }

                // The summary step depends on the before step, so going back to it releases the
                // summary resources.
                IStep summaryStep = new LoopbackSummary(this.PlugSpecificData);
                this.Steps.Add(summaryStep);
                //Loopback summary step is in bidirection of before loopback step.
                summaryStep.RequiredSteps.Add(beforeLoopbackStep);
                LoopbackForm loopbackForm = new LoopbackForm(this.Steps, "iOLM", this.PlugSpecificData.CommonData);

                loopbackForm.LoadControl(this.Steps[0]);
                var loopbackCreationSuccessful = false;

                if (loopbackForm.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) ==
                    System.Windows.Forms.DialogResult.OK)
                {
                    loopbackCreationSuccessful = true;
                    // Each step is cast to IDisposable, so every step in the list must implement
                    // it or the cast throws.
                    this.Steps.ForEach(step => { ((IDisposable)step).Dispose(); });
                    // The keep-original-files choice is saved only when the wizard ends with OK.
                    OlmProperties.CreateInstance().KeepOriginalFilesInProject = this.PlugSpecificData.CommonData.KeepOriginalFilesInCurrentProject;
                }
                else
                {
                    //Clear all traces of loopbackFiles.
                    this.Steps.ForEach(step => { ((IDisposable)step).Dispose(); });
                    LoopbackUtilities.ClearLoopbackData(this.PlugSpecificData);
                    ServiceRepository.HaViewControllerService.UpdateGraph(true);
                }

                loopbackForm.Dispose();

                if (loopbackCreationSuccessful)
                {
                    if (this.PlugSpecificData.SummaryFiles.Count > 0)
                    {
                        // The progress range is the total number of files over all pairs. Example:
                        // two pairs with 3 and 4 files give a range of 0 to 7.
                        var progressRange = this.PlugSpecificData.SummaryFiles.Values.Sum(counter => counter.Count);
                        // Initialize and display progress dialog.
                        this.activityBar = new ActivityBar(FastReporter.iOLM.Properties.Resources.ActivityBarMessage, 0, progressRange, ServiceRepository.MainformService)
                        {
                            Owner = ServiceRepository.MainformService
                        };

                        this.activityBar.Shown += this.activityBar_Shown;
                        this.activityBar.IsCancelSupported = false;
                        this.activityBar.TopMost = false;
                        this.activityBar.ShowDialog(FastReporter.OLMPlug.ServiceRepository.HaViewControllerService.MainForm);
                        this.activityBar.Shown -= this.activityBar_Shown;
                        this.activityBar.Dispose();
                    }
                    else
                    {
                        ServiceRepository.HaViewControllerService.UpdateGraph(true);
                    }
                }
            }
        }

        /// <summary>
        /// The work runs inside Shown so the modal bar is already on screen. Closing it at the end
        /// returns control from ShowDialog.
        /// </summary>
        private void activityBar_Shown(object sender, EventArgs e)
        {
            // Needed to update the activity bar UI with Caption Label
            Application.DoEvents();

            // Create loopback files and save the file.
            BidirLoopbackCreation bidirCreation = new BidirLoopbackCreation();
            bidirCreation.UpdateApplication(this.PlugSpecificData.SummaryFiles, this.PlugSpecificData);
            LoopbackUtilities.ClearLoopbackData(this.PlugSpecificData);
            this.activityBar.Close();
        }

        /// <summary>
        /// Called when [analyse status].
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        public override void StartProcess(Dictionary<IMeasurement, List<string>> measurements)
        {
            this.ProcessSteps();
        }
    }
}
