/*
 * Extends a Scratch with a label number and a validity flag: the constructor copies seven
 * measurement properties, including Width and Length, from a given scratch, and GetBase copies the
 * same seven back into a new plain Scratch without the extra fields. A null source leaves the
 * copied properties unset and marks the instance invalid.
 */
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing
{
    class ExtendedScratch : Scratch
    {
        private int labelNumber;
        private bool isValid;

        public ExtendedScratch(Scratch baseScratch)
        {
            if (baseScratch != null)
            {
                this.AngularPosition = baseScratch.AngularPosition;
                this.Coordinates = baseScratch.Coordinates;
                this.Width = baseScratch.Width;
                this.Length = baseScratch.Length;
                this.MaxDistanceFromCenter = baseScratch.MaxDistanceFromCenter;
                this.MinDistanceFromCenter = baseScratch.MinDistanceFromCenter;
                this.RealArea = baseScratch.RealArea;

                this.labelNumber = 0;
                this.isValid = true;
            }
            else
            {
                // With a null source only this flag is set, so labelNumber keeps its zero default.
                this.isValid = false;
            }
        }

        public int LabelNumber
        {
            get { return labelNumber; }
            set { labelNumber = value; }
        }

        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        /// <summary>
        /// Returns a new Scratch; LabelNumber and IsValid are dropped.
        /// </summary>
        public Scratch GetBase()
        {
            Scratch result = new Scratch()
            {
                AngularPosition = this.AngularPosition,
                Coordinates = this.Coordinates,
                Width = this.Width,
                Length = this.Length,
                MaxDistanceFromCenter = this.MaxDistanceFromCenter,
                MinDistanceFromCenter = this.MinDistanceFromCenter,
                RealArea = this.RealArea
            };

            return result;
        }
    }
}
