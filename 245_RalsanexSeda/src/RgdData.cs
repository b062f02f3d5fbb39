/*
 * Holds one measured point: three Kernos.MeasureValue quantities, an RgdState, a ratio and a
 * wavelength. The MeasureValue fields get fresh instances in the constructor and their setters
 * refuse null, which lets RgdDataCollection read their Value without checks. Clone copies
 * shallowly and then swaps each MeasureValue for its own clone, so original and copy share no
 * MeasureValue.
 */
using System;

namespace Ralsanex.Seda
{

    public class RgdData : ICloneable
    {
        private Kernos.MeasureValue relativeGroupDelay;
        private Kernos.MeasureValue fittedRelativeGroupDelay;
        private Kernos.MeasureValue dispersion;
        private Kernos.Optical.RgdState state;
        private double snr;
        private double wavelength;

        /// <summary>
        /// The unit attributes tag the two delay values as ps, Snr as Ratio and Wavelength as um;
        /// Dispersion carries none.
        /// </summary>
        [Kernos.Unit(Kernos.Unit.ps)]
        public Kernos.MeasureValue RelativeGroupDelay
        {
            get
            {
                return relativeGroupDelay;
            }
            set
            {
                if (value == null)
                {
                    // ArgumentNullException is thrown without a parameter name, so the message
                    // doesn't say which property was set.
                    throw new ArgumentNullException();
                }

                relativeGroupDelay = value;
            }
        }

        [Kernos.Unit(Kernos.Unit.ps)]
        public Kernos.MeasureValue FittedRelativeGroupDelay
        {
            get
            {
                return fittedRelativeGroupDelay;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                fittedRelativeGroupDelay = value;
            }
        }

        public Kernos.MeasureValue Dispersion
        {
            get
            {
                return dispersion;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                dispersion = value;
            }
        }

        /// <summary>
        /// The State, Snr and Wavelength setters accept any value without checks, including NaN for
        /// the two doubles.
        /// </summary>
        public Kernos.Optical.RgdState State
        {
            get
            {
                return state;
            }

            set
            {
                state = value;
            }
        }

        [Kernos.Unit(Kernos.Unit.Ratio)]
        public double Snr
        {
            get
            {
                return snr;
            }

            set
            {
                snr = value;
            }
        }

        [Kernos.Unit(Kernos.Unit.um)]
        public double Wavelength
        {
            get
            {
                return wavelength;
            }

            set
            {
                wavelength = value;
            }
        }

        //
        // Construction and finalization.
        //

        /// <summary>
        /// Initializes a new instance of the <see cref="RgdData"/> class.
        /// </summary>
        public RgdData()
        {
            relativeGroupDelay = new Kernos.MeasureValue();
            fittedRelativeGroupDelay = new Kernos.MeasureValue();
            dispersion = new Kernos.MeasureValue();
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            // MemberwiseClone leaves the copy pointing at this instance's MeasureValue objects
            // until CloneReferenceMembers, called on the copy, replaces them.
            RgdData clone = (RgdData)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
            // Viewing the field as ICloneable lets its Clone be called; the null test only guards,
            // since the constructor and setters keep these fields non-null.
            ICloneable clonable = relativeGroupDelay;
            if (clonable != null)
            {
                relativeGroupDelay = (Kernos.MeasureValue)clonable.Clone();
            }

            clonable = fittedRelativeGroupDelay;
            if (clonable != null)
            {
                fittedRelativeGroupDelay = (Kernos.MeasureValue)clonable.Clone();
            }

            clonable = dispersion;
            if (clonable != null)
            {
                dispersion = (Kernos.MeasureValue)clonable.Clone();
            }
        }

        #endregion ICloneable Members
    }
}
