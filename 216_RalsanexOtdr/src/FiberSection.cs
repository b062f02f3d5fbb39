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
            this.Attenuation = double.NaN;
        }

        public double CursorA { get; set; }
        public double CursorB { get; set; }
        public int CursorAIndex { get; set; }
        public int CursorBIndex { get; set; }

        /// <summary>Attenuation of the section, in dB per meter.</summary>
        public double Attenuation { get; set; }

        /// <summary>Whether the attenuation could not be measured (too short or too noisy a section).</summary>
        public bool InvalidAttenuation { get; set; }
    }
}
