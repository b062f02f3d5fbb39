/*
 * Chooses and links the default steps of a loopback process by its creation type. The controller
 * keeps the process it was given and, when asked, reads CreationType from that process's
 * CommonData. It builds four steps that all receive that data and records which earlier steps each
 * later one requires.
 */
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using Ralsanex.FastReporter.Loopback.UI;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Loopback
{
    internal class ProcessController<T>
    {
        readonly ILoopbackProcess<T> loopbackProcess;

        public ProcessController(ILoopbackProcess<T> loopbackProcess) => this.loopbackProcess = loopbackProcess;

        internal List<IStep> BuildDefaultSteps()
        {
            var steps = new List<IStep>();

            if (loopbackProcess.CommonData.CreationType == Loopback.LoopbackCreationType.Bidirectional)
                steps.Add(new BidirectionalPairingGrid(loopbackProcess.CommonData));
            else
                steps.Add(new UnidirectionalArrangeFileGrid(loopbackProcess.CommonData));

            IStep step1 = new AutoDocumentation(loopbackProcess.CommonData);
            steps.Add(step1);

            IStep step2;
            if (loopbackProcess.CommonData.CreationType == Loopback.LoopbackCreationType.Bidirectional)
                step2 = new AutoNaming(loopbackProcess.CommonData);
            else
                step2 = new AutoNamingUnidirectional(loopbackProcess.CommonData);

            steps.Add(step2);
            // Naming depends on documentation, and the overview depends on both, so the list order
            // is grid, documentation, naming, overview.
            step2.RequiredSteps.Add(step1);

            IStep step3 = new Overview(loopbackProcess.CommonData);
            steps.Add(step3);
            step3.RequiredSteps.Add(step1);
            step3.RequiredSteps.Add(step2);

            return steps;


        }
    }
}
