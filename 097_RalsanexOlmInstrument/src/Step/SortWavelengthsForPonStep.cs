namespace Ralsanex.Olm.Instrument.Step
{
    using System;
    using System.Collections.Generic;
    using Otdr.Instrument;
    using Otdr.SignalProcessing;

    /// <summary>
    /// First step in Simple Pon Acquisition. Decides which wavelength is best for acquisition depending on dynamic
    /// range capabilities of the OTDR
    /// </summary>
    internal class SortWavelengthsForPonStep : StepBase
    {
        /// <summary>
        /// List reference that will be sorted, and used to create consequent steps
        /// </summary>
        private List<double> wavelengthsToAcquire;

        /// <summary>
        /// Initializes a new instance of the SortWavelengthsForPonStep
        /// </summary>
        /// <param name="wavelengthsToAcquire">List that will be sorted and used to create consequent steps</param>
        internal SortWavelengthsForPonStep(List<double> wavelengthsToAcquire)
        {
            this.wavelengthsToAcquire = wavelengthsToAcquire;
        }

        /// <summary>
        /// Actually do the job
        /// </summary>
        /// <returns>Next acquisition step from the sorted list</returns>
        internal override StepBase Execute()
        {
            // The list is sorted in place, so the caller's list reflects the new order and index 0
            // becomes the wavelength acquired first.
            acquisitionContext.SortWavelengthByDynamicRange(
                this.wavelengthsToAcquire, 1e-6);
            var stepList = new List<StepBase>();
            // Starts at 1 because index 0 is returned directly as the next step; only the
            // remaining wavelengths are queued globally. With a single wavelength nothing is
            // queued, and an empty list makes the index 0 access below throw.
            for (int i = 1; i < this.wavelengthsToAcquire.Count; i++)
            {
                switch (acquisitionContext.AcquisitionSequenceType)
                {
                    case AcquisitionContext.SequencerFlavor.HiResShortLink:
                        stepList.Add(new HiResShortSpanStep(wavelengthsToAcquire[i]));
                        break;
                    default:
                        stepList.Add(new LinkOverviewStep(this.wavelengthsToAcquire[i]));
                        break;
                }
            }

            acquisitionContext.AddGlobalSteps(stepList);
            // A fixed 45 second estimate is reported regardless of how many wavelengths remain.
            UpdatedTimeRemaining(TimeSpan.FromSeconds(45));

            // The flavor chosen here must match the one used for the queued steps so every
            // wavelength follows the same sequence.
            switch (acquisitionContext.AcquisitionSequenceType)
            {
                case AcquisitionContext.SequencerFlavor.HiResShortLink:
                    {
                        return new HiResShortSpanStep(wavelengthsToAcquire[0]);
                    }
                default:
                    {
                        return new LinkOverviewStep(wavelengthsToAcquire[0]);
                    }
                    
            }
            
        }
    }
}
