/*
 * Runs the automatic loopback wizard. It adds a start/end step and a summary step to the inherited
 * step list, and for bidirectional creation it swaps the overview for a multi-measurement one. It
 * then shows all steps in a modal form. Once the form closes every step is disposed. On OK, the
 * files in PlugSpecificData.SummaryFiles are written under a modal activity bar whose Shown
 * handler does the work and then closes it. When no files are produced but tolerances changed, the
 * tolerance-modified handler is fired again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Loopback;
using Ralsanex.FastReporter.Loopback.Interfaces;
using Ralsanex.FastReporter.Loopback.UI;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr.Properties;
using static Ralsanex.Otdr.FileConverter;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Loopback
{
    class AutomaticLoopbackProcess<T> : ProcessBase<T>
    {
        /// <summary>
        /// Kept as a field so activityBar_Shown can close the same bar once the creation work is
        /// done.
        /// </summary>
        private ActivityBar activityBar;
        /// <summary>
        /// Shared state for the steps, the form and the creation pass;
        /// LoopbackUtilities.ClearLoopbackData empties it after the files are written.
        /// </summary>
        internal PlugData PlugSpecificData { get; set; }
        public AutomaticLoopbackProcess(System.Resources.ResourceManager commonResourceManager, LoopbackCreationType lbCreationType,
            Dictionary<LoopbackCreationType, string> modeAndExtension)
            : base(commonResourceManager, lbCreationType, modeAndExtension, true, true)
        {
            PlugSpecificData = new PlugData();
        }

        /// <summary>
        /// The measurements argument is not read; the wizard works only on the inherited Steps list
        /// and PlugSpecificData.
        /// </summary>
        public override void StartProcess(Dictionary<IMeasurement, List<string>> measurements)
        {
            ProcessSteps();
        }

       
        private void ProcessSteps()
        {
            // With no steps, nothing is shown and no tolerance handling runs.
            if (Steps.Count > 0)
            {
                //Start and Summary steps 
                IStep CreateLoopInformation = new LoopStartEnd(this.PlugSpecificData);
                Steps.Add(CreateLoopInformation);
                IStep summary = new LoopbackSummary(this.PlugSpecificData);
                Steps.Add(summary);
                // The summary depends on start/end, which is made to depend on the overview below,
                // giving the chain overview, start/end, summary.
                summary.RequiredSteps.Add(CreateLoopInformation);

                // The overview is found by its localized caption, so that caption must match the
                // resource string exactly.
                IStep overview = Steps.Find((IStep s) => s.StepCaption == ServiceRepository.ResourceManager.GetString("OverviewStepCaption"));
                // The dependencies are saved first so a replacement overview keeps the same
                // required steps.
                List<IStep> backupStep = overview.RequiredSteps;

                if (PlugSpecificData.CommonData.CreationType == LoopbackCreationType.Bidirectional)
                {
                    // The replacement goes in at the same index, so the step order in the form
                    // does not change.
                    int indexOverview = Steps.IndexOf(overview);

                    Steps.Remove(overview);

                    overview = new OverviewMultiMeasurements(this.PlugSpecificData.CommonData);

                    overview.RequiredSteps = backupStep;
                    Steps.Insert(indexOverview, overview);
                }

                if (overview != null)
                    CreateLoopInformation.RequiredSteps.Add(overview);

                LoopbackForm form = new LoopbackForm(Steps, "OTDR", PlugSpecificData.CommonData);
                form.LoadControl(Steps[0]);

                bool result = false;
                if (form.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
                {
                    result = true;
                    Steps.ForEach(step => step.Dispose());
                    // The keep-original choice is stored only on OK; BidirLoopbackCreation reads
                    // it there when gathering old file names.
                    OtdrProperties.CreateInstance().KeepOriginalFilesInProject = this.PlugSpecificData.CommonData.KeepOriginalFilesInCurrentProject;
                }
                else
                {
                    Steps.ForEach(step => step.Dispose());
                    ServiceRepository.HaViewControllerService.UpdateGraph(true);
                }

                if (result)
                {
                    if (PlugSpecificData.SummaryFiles.Count > 0)
                    {
                        // The bar's maximum is the total file count over all pairs, e.g. two pairs
                        // with two files each give 4.
                        var count = PlugSpecificData.SummaryFiles.Values.Sum(a => a.Count);

                        activityBar = new ActivityBar(Resource.ActivityBarMessage, 0, count, ServiceRepository.MainFormService) { Owner = ServiceRepository.MainFormService };
                        activityBar.Shown += new System.EventHandler(activityBar_Shown);
                        activityBar.IsCancelSupported = false;
                        activityBar.TopMost = false;
                        // ShowDialog blocks until activityBar_Shown closes the bar, so the
                        // creation runs while the bar is up and cannot be cancelled.
                        activityBar.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    }
                    else if (PlugSpecificData.IsToleranceModified)
                    {
                        // When the loopback vector is matched , In OPS, if user changes the bidirectional tolerance to a larger value, the vector line stays there.Even after refresh
                        // Setting false to make the update tolerance function to get fired
                        // PR 66148-Remove old vector line after modifying tolerances and doing refresh
                        OtdrProperties.CreateInstance().IsOtdrPropertiesModified = false;
                        OtdrFileProcessing.OTDRProperties_EventToleranceModified(null, null);

                    }
                }
                else
                {
                    if (PlugSpecificData.IsToleranceModified)
                    {
                        // When the loopback vector is matched , In OPS, if user changes the bidirectional tolerance to a larger value, the vector line stays there.Even after refresh
                        // Setting false to make the update tolerance function to get fired
                        // PR 66148-Remove old vector line after modifying tolerances and doing refresh
                        OtdrProperties.CreateInstance().IsOtdrPropertiesModified = false;
                        OtdrFileProcessing.OTDRProperties_EventToleranceModified(null, null);

                    }
                }
            }
        }

        /// <summary>
        /// DoEvents lets the bar paint before the long synchronous work. Clearing must follow
        /// UpdateApplication because it empties the SummaryFiles dictionary that call reads.
        /// Closing the bar returns control to ShowDialog in ProcessSteps.
        /// </summary>
        private void activityBar_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            BidirLoopbackCreation loopCreationComm = new BidirLoopbackCreation();
            loopCreationComm.UpdateApplication(PlugSpecificData.SummaryFiles);
            LoopbackUtilities.ClearLoopbackData(PlugSpecificData);
            activityBar.Close();
        }      
    }
}
