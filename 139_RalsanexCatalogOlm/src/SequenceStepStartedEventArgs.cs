/*
 * Event data carrying the number of a sequence step, fixed at construction.
 */
namespace Ralsanex.Catalog.Olm
{
    using System;

    public class SequenceStepStartedEventArgs : EventArgs
    {
        public int StepNumber { get; private set; }

        public SequenceStepStartedEventArgs(int stepNumber)
        {
            StepNumber = stepNumber;
        }
    }
}
