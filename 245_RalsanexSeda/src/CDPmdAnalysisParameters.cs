/*
 * Bundles the settings an analysis takes: pulse recipes, time resolutions, end-of-fiber time, DEP,
 * gain and phase count. The parameterless constructor leaves PbsRelativeGain at 1.0 and the rest
 * at their defaults, while the full constructor sets every property.
 */
using System;

namespace Ralsanex.Seda
{
    [Serializable]
    public class CDPmdAnalysisParameters : ICloneable
    {
        public double PbsRelativeGain { get; set; } = 1.0;

        public CDPmdAnalysisParameters()
        {
        }

        public CDPmdAnalysisParameters(PulseRecipeObject pulseRecipeObject, double timeResolutionOBand,
            double timeResolutionSCLBandCD, double timeResolutionSCLBandPMD, double endOfFiberTime, 
            double dEP, double pbsRelativeGain, int numberOfPhases)
        {
            // The one recipe argument is stored in both recipe properties, so they start as the
            // same object until one of them is reassigned.
            SclPulseRecipe = pulseRecipeObject;
            OBandPulseRecipe = pulseRecipeObject;

            TimeResolutionOBand = timeResolutionOBand;
            TimeResolutionSCLBandCD = timeResolutionSCLBandCD;
            TimeResolutionSCLBandPMD = timeResolutionSCLBandPMD;
            
            EndOfFiberTime = endOfFiberTime;

            DEP = dEP;
            PbsRelativeGain = pbsRelativeGain;
            NumberOfPhases = numberOfPhases;
        }

        public PulseRecipeObject SclPulseRecipe { get; set; }

        public PulseRecipeObject OBandPulseRecipe { get; set; }
        
        public double TimeResolutionOBand { get; set; }

        public double TimeResolutionSCLBandCD { get; set; }

        public double TimeResolutionSCLBandPMD { get; set; }

        public double EndOfFiberTime { get; set; }

        public double DEP { get; set; }

        public int NumberOfPhases { get; set; }

        public object Clone()
        {
            // Shallow copy: the copy refers to the same PulseRecipeObject instances as the source.
            return MemberwiseClone();
        }
    }
}
