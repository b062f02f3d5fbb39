/*
 * Extends a Defect with a label number and a validity flag: the constructor copies six measurement
 * properties from a given defect, and GetBase copies the same six back into a new plain Defect
 * without the extra fields. A null source leaves the copied properties unset and marks the
 * instance invalid.
 */
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing
{
    class ExtendedDefect : Defect
    {
        private int labelNumber;
        private bool isValid;

        public ExtendedDefect(Defect baseDefect)
        {
            if (baseDefect != null)
            {
                this.AngularPosition = baseDefect.AngularPosition;
                this.Coordinates = baseDefect.Coordinates;
                this.Diameter = baseDefect.Diameter;
                this.MaxDistanceFromCenter = baseDefect.MaxDistanceFromCenter;
                this.MinDistanceFromCenter = baseDefect.MinDistanceFromCenter;
                this.RealArea = baseDefect.RealArea;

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
        /// Round-trips the six copied properties; LabelNumber and IsValid are not carried over.
        /// </summary>
        public Defect GetBase()
        {
            Defect result = new Defect()
            {
                AngularPosition = this.AngularPosition,
                Coordinates = this.Coordinates,
                Diameter = this.Diameter,
                MaxDistanceFromCenter = this.MaxDistanceFromCenter,
                MinDistanceFromCenter = this.MinDistanceFromCenter,
                RealArea = this.RealArea
            };

            return result;
        }
    }
}
