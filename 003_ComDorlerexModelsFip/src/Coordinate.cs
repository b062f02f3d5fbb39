using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// Represents the coordinates of a fiber within the measurement image.
    /// </summary>
    [Serializable]
    [DataContract(Name = "Coordinate")]
    [DebuggerDisplay("F{FiberNumber}, R{Row}-C{Col}, ({X},{Y})")]
    public struct Coordinate
    {
        /// <summary>
        /// The fiber number associated with the coordinates.
        /// </summary>
        public int FiberNumber { get; set; }

        /// <summary>
        /// The row position of the fiber, 1 based.
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// The column position of the fiber within the same ring, 1 based.
        /// </summary>
        public int Col { get; set; }

        /// <summary>
        /// The x-coordinate of the fiber in the image.
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// The y-coordinate of the fiber in the image.
        /// </summary>
        public int Y { get; set; }
    }
}
