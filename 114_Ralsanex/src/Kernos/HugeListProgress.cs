/*
 * Step counter for huge-list progress: work adds to a total, and each increment below that total
 * raises StepIncremented.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ralsanex.Kernos
{
    public sealed class HugeListProgress
    {
        private int totalStep = 0;
        private int currentStep = 0;

        public event EventHandler StepIncremented;

        public int TotalStep
        {
            get { return totalStep; }
        }

        public int CurrentStep
        {
            get { return currentStep; }
        }

        public void IncrementCurrentStep()
        {
            // Steps never pass the total: with a total of 3, a fourth call changes nothing and
            // raises no event, and with a total of 0 every call is ignored.
            if (currentStep < totalStep)
            {
                currentStep++;
                if (StepIncremented != null)
                    StepIncremented(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// No check is made, so a negative value lowers the total.
        /// </summary>
        public void AddToTotal(int pSteps)
        {
            totalStep += pSteps;
        }
    }
}
