using System;

namespace Ralsanex.Otdr.Simulation
{
    /// <summary>
    /// Settings of the simulation that the instrument does not show: the seed of the noise generators
    /// (0 for an unseeded one) and whether the repetition rate effect is left out.
    /// </summary>
    [Serializable]
    public class ObscureConfiguration
    {
        public int RandomGeneratorSeed { get; set; }

        public bool ForbidRepetitionRateEffectSimulation { get; set; }
    }
}
