/*
 * Pairs one measured value with the wavelength it belongs to and a pass/fail status, as used for a
 * result's link length and for each entry of its loss and ORL lists.
 */
namespace Ralsanex.Catalog.Olm
{
    using System;
    using Ralsanex.Catalog.Optical;

    [Serializable]
    public class BidirJobResultValue
    {
        public double Value
        {
            get;
            set;
        }

        public int Wavelength
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the bidir job status.
        /// </summary>
        [CLSCompliant(false)]
        public PassFailStatus Status
        {
            get;
            set;
        }
    }
}
