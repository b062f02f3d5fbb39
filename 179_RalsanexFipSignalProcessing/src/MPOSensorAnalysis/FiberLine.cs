/*
 * Holds one line of fibers with its line number and two coefficients a and b, and can produce a
 * copy of itself.
 */
using System.Collections.Generic;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    public class FiberLine : System.ICloneable
    {
        public int LineNumber;

        public List<Fiber> Fibers;

        public double a, b;

        public FiberLine()
        {
            LineNumber = 0;

            Fibers = new List<Fiber>();
            a = 0d;
            b = 0d;
        }

        /// <summary>
        /// The clone gets a new list holding the same Fiber objects, so editing a fiber through
        /// either line affects both.
        /// </summary>
        public object Clone()
        {
            FiberLine clone = new FiberLine();
            clone.LineNumber = LineNumber;
            foreach (Fiber fiber in this.Fibers)
                clone.Fibers.Add(fiber);
            clone.a = this.a;
            clone.b = this.b;

            return clone;
        }
    }
}
