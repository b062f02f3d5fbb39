using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A stretch of fiber between two events: its cursors, loss (dB) and attenuation (dB/m).
    /// </summary>
    [Serializable]
    public class FiberSection : Event
    {
        public FiberSection()
        {
            this.Loss = double.NaN;
        }

        public double CursorA { get; set; }
        public double CursorB { get; set; }
        public int CursorAIndex { get; set; }
        public int CursorBIndex { get; set; }

        private double attenuation = double.NaN;

        /// <summary>
        /// Attenuation of the section, in dB per meter: as measured, else its loss over its length (a file keeps
        /// a section's loss and length only).
        /// </summary>
        public double Attenuation
        {
            get { return double.IsNaN(this.attenuation) && this.Length > 0 ? this.Loss / this.Length : this.attenuation; }
            set { this.attenuation = value; }
        }

        /// <summary>Whether the attenuation could not be measured (too short or too noisy a section).</summary>
        public bool InvalidAttenuation { get; set; }
    }
}
