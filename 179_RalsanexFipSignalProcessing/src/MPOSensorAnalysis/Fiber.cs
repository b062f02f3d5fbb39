/*
 * Describes one detected fiber: its position, the field it was found in, its number, a distance
 * from the edge and the detection method. It also holds per-fiber lists of power sums and decoded
 * bits, which start empty in every constructor.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    public class Fiber : ICloneable
    {
        public FiberPosition Position;

        public Field Field;

        public int Number;

        public double DistanceFromEdge;

        public DetectionMethod detectionAlgorithm;

        public List<int> sumSourcePower;
        
        public List<bool> detectedEncodedBit;

        public Fiber()
        {
            detectionAlgorithm = DetectionMethod.DMUndefined;
            Position = new FiberPosition(0, 0);
            Field = Field.Left;
            sumSourcePower = new List<int>();
            detectedEncodedBit = new List<bool>();
        }

        /// <summary>
        /// This constructor and the parameterless one leave DistanceFromEdge at 0 and Field at
        /// Left. The three- and four-argument constructors set DistanceFromEdge to the position's
        /// X.
        /// </summary>
        public Fiber(FiberPosition position, DetectionMethod detectionAlgorithm)
        {
            this.detectionAlgorithm = detectionAlgorithm;
            Position = position;
            Field = Field.Left;
            sumSourcePower = new List<int>();
            detectedEncodedBit = new List<bool>();
        }

        public Fiber(FiberPosition position, DetectionMethod detectionAlgorithm, Field field)
        {
            this.detectionAlgorithm = detectionAlgorithm;
            Position = position;
            Field = field;
            DistanceFromEdge = position.X;
            sumSourcePower = new List<int>();
            detectedEncodedBit = new List<bool>();
        }

        public Fiber(FiberPosition position, DetectionMethod detectionAlgorithm, Field field, int number)
        {
            this.detectionAlgorithm = detectionAlgorithm;
            Position = position;
            Field = field;
            Number = number;
            DistanceFromEdge = position.X;
            sumSourcePower = new List<int>();
            detectedEncodedBit = new List<bool>();
        }

        /// <summary>
        /// Returns the distance to the nearer of the lines X = 0 and X = 2560. X = 1000 gives
        /// min(1000, 1560) = 1000, and an X beyond 2560 gives a negative result.
        /// </summary>
        public double MinimumDistanceFromFieldEdge()
        {
            return Math.Min(Position.X, 2560 - Position.X);
        }

        public object Clone()
        {
            Fiber c = new Fiber();
            c.Position = Position;
            c.Field = this.Field;
            c.Number = this.Number;
            c.DistanceFromEdge = this.DistanceFromEdge;
            c.detectionAlgorithm = this.detectionAlgorithm;
            // The power list and detectedEncodedBit are copied, so the clone has its own lists
            // with the same contents.
            c.sumSourcePower = new List<int>(this.sumSourcePower);
            c.detectedEncodedBit = new List<bool>(this.detectedEncodedBit);
            return c;
        }
    }
}
