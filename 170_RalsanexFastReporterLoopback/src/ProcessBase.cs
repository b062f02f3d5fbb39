/*
 * Serves as the base of a loopback process whose steps are built at construction and disposed
 * together. The constructor fills the shared CommonData, then lets a ProcessController pick
 * default steps from the creation type held there and appends them to Steps. Derived classes
 * supply StartProcess, and Dispose disposes each step still in the list and then empties it.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using System;
using System.Collections.Generic;
using System.Resources;

namespace Ralsanex.FastReporter.Loopback
{
    public abstract class ProcessBase<T> : ILoopbackProcess<T>, IDisposable
    {
        protected ProcessBase(ResourceManager commonResourceManager, LoopbackCreationType creationType, Dictionary<LoopbackCreationType, string> modeAndExtension
            , bool displayCustomIdentifiers, bool displayWavelengthColumn)
        {
            ServiceRepository.CommonResourceManager = commonResourceManager;
            this.CommonData.CreationType = creationType;
            CommonData.ModeAndExtension = modeAndExtension;
            CommonData.AutoDocumentationData = new AutoDocumentationData();
            CommonData.AutoNamingData = new AutoNamingData();
            processController = new ProcessController<T>(this);
            CommonData.DisplayCustomIdentifiers = displayCustomIdentifiers;
            CommonData.DisplayWavelengthColumn = displayWavelengthColumn;
            // Steps must exist before BuildDefaultSteps runs, because that method appends to the
            // list rather than assigning it.
            Steps = new List<IStep>();
            // Runs last so the creation type and display flags are already in CommonData when the
            // controller reads them.
            BuildDefaultSteps();
        }



        #region properties

        public double LoopLength { get; set; }

        public List<IStep> Steps { get; set; }

        public ProcessCommonData CommonData { get; set; } = new ProcessCommonData();


        public ProcessStatus ProcessStatus { get; set; }



        #endregion

        #region abstract methods

        public abstract void StartProcess(Dictionary<IMeasurement, List<string>> measurements);

        #endregion

        #region methods

        private readonly ProcessController<T> processController;

        /// <summary>
        /// Insert throws when index is below zero or above Steps.Count.
        /// </summary>
        public void AddStep(IStep step, int index)
        {
            if (Steps != null)
            {
                Steps.Insert(index, step);
            }
        }

        /// <summary>
        /// Removes only the first match and leaves the step undisposed.
        /// </summary>
        public void RemoveStep(IStep step)
        {
            if (step != null)
            {
                Steps.Remove(step);
            }
        }

        private void BuildDefaultSteps()
        {
            var steps = processController.BuildDefaultSteps();
            if (steps != null)
            {
                Steps.AddRange(steps);
            }
        }

        /// <summary>
        /// Steps removed earlier through RemoveStep are not disposed here, and a second call finds
        /// the list empty and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (Steps != null && Steps.Count > 0)
            {
                Steps.ForEach(step =>
                {
                    step.Dispose();
                });
                Steps.Clear();
            }
        }
        #endregion
    }
}
