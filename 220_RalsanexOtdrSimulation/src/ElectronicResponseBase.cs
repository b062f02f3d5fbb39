using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Otdr.Simulation
{
    /// <summary>
    /// This base class provides a specification of the common members 
    /// of a functor that may apply the electronic response corresponding 
    /// to a given hardware state.
    /// </summary>
    public abstract class ElectronicResponseBase
    {
        private AcquisitionData acquisitionData;
		private ModuleInfo moduleInfo;
        private ObscureConfiguration config;

		/// <summary>
		/// This methods shall apply the electronic response to the data passed.
		/// </summary>
		public abstract SimulationData ApplyResponse(SimulationData trace);

		public ElectronicResponseBase() 
		{
			// With no configuration, AddWhiteNoise uses an unseeded generator, so the noise
			// differs from run to run.
			config = null;
		}

		/// <summary>
		/// Constructs an electronic model with data, optic, hardware and station configurations
		/// </summary>
		public ElectronicResponseBase(AcquisitionData acquisitionData,
			ModuleInfo moduleInfo)
		{
			this.acquisitionData = acquisitionData;
			this.moduleInfo = moduleInfo;
			config = null;
		}

        /// <summary>
        /// Constructs an electronic model with data, optic, hardware and station 
        /// configurations, as well as an ObscureConfiguration for noise generation
        /// </summary>
        public ElectronicResponseBase(AcquisitionData acquisitionData,
                                        ModuleInfo moduleInfo, 
                                        ObscureConfiguration configuration)
        {
            this.acquisitionData = acquisitionData;
            this.moduleInfo = moduleInfo;
            config = configuration;
        }

        #region properties
		public AcquisitionData AcquisitionData 
		{
			get { return this.acquisitionData; }
			set { this.acquisitionData = value; }
		}

		public ModuleInfo ModuleInfo 
		{
			get { return this.moduleInfo; }
			set { this.moduleInfo = value; }
		}

        public ObscureConfiguration Configuration
        {
            get { return this.config; }
            set { this.config = value; }
        }
        #endregion properties

        /// <summary>
        /// The amount of Additive noise in the single-mode trace and high
        /// resolution pulse v. distance shall have a magnitude that is 8 dB 
        /// lower than the average power in the last 2.5 km of fiber for 
        /// continuous pulses greater than or equal to 500 ns, and 10 dB lower 
        /// for pulse widths less than 500 ns.
        /// </summary>
        public void AddWhiteNoise(double[] trace, double noiseMagnitude)
        {
            NormalDistributedRandom randomGenerator;
            // A seed of zero counts as no seed; any other seed gives repeatable noise for the same
            // trace length.
            if (this.config != null && this.config.RandomGeneratorSeed != 0)
            {
                randomGenerator = new NormalDistributedRandom(this.config.RandomGeneratorSeed);
            }
            else
            {
                randomGenerator = new NormalDistributedRandom();
            }

            //Add Noise to the dark level
            for (int i = 0; i < trace.Length; i++)
            {
                // The noise added to each sample is scaled by noiseMagnitude; zero leaves the
                // trace unchanged.
                double noise = randomGenerator.NextDouble() * noiseMagnitude;
                trace[i] += noise;
            }
        }
    }
} // Ralsanex.Otdr.Simulation
