/*
 * Groups one measurement's settings, an integer Sop plus five sub-objects, and deep-copies them.
 * Clone takes a memberwise copy, which already duplicates Sop. It then replaces each of the five
 * references on the copy with that object's own Clone result, so editing the copy leaves the
 * original untouched.
 */
using System;

namespace Ralsanex.Seda
{
	public class MeasurementSettings : ICloneable
	{
        public int Sop { get; set; }

        public PulseRecipeObject PulseRecipe { get; set; } = new PulseRecipeObject();

        public GainProfile GainProfile { get; set; } = new GainProfile();
		
        public AcqRegisters AcqRegisters { get; set; } = new AcqRegisters();

        public OpticalPathObject OpticalPath { get; set; } = new OpticalPathObject();

        public SweepSettings SweepSettings { get; set; } = new SweepSettings();

		public MeasurementSettings()
		{
		}

		public object Clone()
		{
            MeasurementSettings measurementSettings = (MeasurementSettings)MemberwiseClone();
            measurementSettings.CloneReferenceMembers();
            return measurementSettings;
        }

        /// <summary>
        /// All five properties must be non-null here, because each is dereferenced without a check;
        /// they start non-null from their initializers.
        /// </summary>
        private void CloneReferenceMembers()
        {
            PulseRecipe = (PulseRecipeObject)PulseRecipe.Clone();
            GainProfile = (GainProfile)GainProfile.Clone();
            AcqRegisters = (AcqRegisters)AcqRegisters.Clone();
            OpticalPath = (OpticalPathObject)OpticalPath.Clone();
            SweepSettings = (SweepSettings)SweepSettings.Clone();
        }

        public override string ToString()
		{
            return string.Format("Sop: {0}, PulseRecipe: {1}, GainProfile: {2}, " +
                "AcqRegisters: {3}, OpticalPath: {4}, SweepSettings: {5}",
                Sop, PulseRecipe, GainProfile, AcqRegisters, OpticalPath, SweepSettings);
		}
	}
}
