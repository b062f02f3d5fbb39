using System;

namespace Ralsanex.Otdr.Simulation
{
    /// <summary>
    /// Random numbers of the standard normal distribution (mean 0, standard deviation 1), drawn
    /// with the Box-Muller transform from a uniform generator; a seed gives a repeatable sequence.
    /// </summary>
    public class NormalDistributedRandom
    {
        private readonly Random uniform;
        private double spare;
        private bool hasSpare;

        public NormalDistributedRandom()
        {
            this.uniform = new Random();
        }

        public NormalDistributedRandom(int seed)
        {
            this.uniform = new Random(seed);
        }

        /// <summary>The next normally distributed value.</summary>
        public double NextDouble()
        {
            if (this.hasSpare)
            {
                this.hasSpare = false;
                return this.spare;
            }
            double u1 = 1.0 - this.uniform.NextDouble();
            double u2 = this.uniform.NextDouble();
            double radius = Math.Sqrt(-2.0 * Math.Log(u1));
            this.spare = radius * Math.Sin(2.0 * Math.PI * u2);
            this.hasSpare = true;
            return radius * Math.Cos(2.0 * Math.PI * u2);
        }
    }
}
