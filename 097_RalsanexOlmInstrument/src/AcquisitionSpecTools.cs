using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.Instrument;
using Ralsanex.Otdr.Instrument;

namespace Ralsanex.Olm.Instrument
    {
    /// <summary>
    /// Tools to for doing calculations based on the AcquisitionSpec object.
    /// </summary>
    internal class AcquisitionSpecTools
        {

        /// <summary>
        /// Based on the HRD specification, the link loss saturation value, and the link loss noise value, filter a list of AcquisitionSpec objects down to those that can reach link loss noise and link loss saturation.
        /// </summary>
        /// <param name="acqSpecs">List of acquisiton spec objects to filter.</param>
        /// <param name="hrd">HRD to use for filtering.</param>
        /// <param name="linkLossSat">Link loss where the instrument becomes saturated.</param>
        /// <param name="linkLossNoise">Link loss where the instrument becomes noise.</param>
        /// <returns></returns>
        public static AcquisitionSpecCollection FilterSpecsHrdLinkLoss(AcquisitionSpecCollection acqSpecs, Hrd hrd, double linkLossSat, double linkLossNoise)
            {
            // The reflectance seen is the nominal reflectance minus the loss counted twice, once
            // each way along the fibre. The saturation loss gives the noise-side reflectance and
            // the noise loss gives the saturation side. For example, with a nominal value of -30
            // dB, linkLossSat 5 and linkLossNoise 20, this gives reflNoise -40 and reflSat -70.
            double reflNoise = -2.0 * linkLossSat + hrd.NominalOnReflectance;
            double reflSat = -2.0 * linkLossNoise + hrd.NominalOnReflectance;
            return acqSpecs.FilterAcqSpecReflectance(reflNoise, reflSat);
            }


        /// <summary>
		/// Get the optimized AcquisitionSpec object to use for an HRD acquisition. It considered the HRD.
		/// </summary>
		/// <param name="acqSpecs">List of acquisition specs for the instrument.</param>
        /// <param name="hrdSpec">HRD specifications at the reference wavelength.</param>
        /// <param name="referenceReflectance">Measured reflectance of the link's connector.  (reference connector)</param>
        /// <returns>Return the fastest AcquisitionSpec if fast enough or an AcquisitionSpec created for the required time, otherwise return null.</returns>
        static public AcquisitionSpec SelectHrdAcquisition(AcquisitionSpecCollection acqSpecs, Hrd hrdSpec, double referenceReflectance, double linkLossSat, double linkLossNoise)
            {
			// Only specs that can handle a reflectance from 1 dB above down to 10 dB below the
			// reference connector are kept.
			acqSpecs = acqSpecs.FilterAcqSpecReflectance(referenceReflectance+1.0, referenceReflectance-10.0);

			// Get the largest noise value
			double noiseMax = 0;
			foreach(AcquisitionSpec spec in acqSpecs)
				noiseMax = Math.Max(noiseMax, spec.RmsNoiseHrdLoss(hrdSpec.NominalOnReflectance));

			// Get the acqSpec to within 1mDb of the largest noise, constrained to linkLossNoise.
			double hrdLossNoiseFloor = Math.Min(linkLossNoise, noiseMax-.001);

			// Filter down to the set of acquisition spec the instrument can handle for the HRD acquisition. 
			acqSpecs = FilterSpecsHrdLinkLoss(acqSpecs, hrdSpec, linkLossSat, hrdLossNoiseFloor);

			// Get the AcquisitionSpec with the noise closest to the hrdLossNoiseFloor
			return GetFastestAcquisitionOptimized(acqSpecs, hrdSpec, hrdLossNoiseFloor);
            }

		
		/// <summary>
		/// Get the fastest AcquisitionSpec required to acquire a measurement
		/// </summary>
		/// <param name="acqSpecs"></param>
		/// <param name="hrdSpec"></param>
		/// <returns></returns>
        static private  AcquisitionSpec GetFastestAcquisitionOptimized(AcquisitionSpecCollection acqSpecs, Hrd hrdSpec, double requiredHrdLossNoiseFloor)
            {
			// Get the AcquisitionSpec with the noise closest to the hrdLossNoiseFloor
			AcquisitionSpec bestSpec = null;
            // If no spec is left after filtering, this method returns null.
            double bestNoiseTime = Double.PositiveInfinity;
			foreach(AcquisitionSpec currentSpec in acqSpecs)
            	{                
                // Determine the required averaging as a result of the noise
				double deltaNoise = currentSpec.RmsNoiseHrdLoss(hrdSpec.NominalOnReflectance) - requiredHrdLossNoiseFloor;
				// The dB difference is divided by 5 rather than 10 because the noise is a dB
				// figure of a round-trip return loss. For example, a 5 dB difference gives 10, and
				// squaring gives 100.
				double deltaNoiseRatio = Math.Pow(10.0, deltaNoise/5.0);	// Convert from diff in dB of dB return loss to a linear ratio
				deltaNoiseRatio *= deltaNoiseRatio;	// Convert ratio from 1/amplitude to 1/intensity
                
				// Total "noise * time" and specify the best result
				double totalNoisetTime = currentSpec.PipelineSettings.AcquisitionTime.TotalSeconds  / deltaNoiseRatio;
				if(totalNoisetTime < bestNoiseTime)
					{
					bestNoiseTime = totalNoisetTime;
					// The adjusted time never goes below 0.1 s, so 0.02 s becomes 0.1 s. The
					// ranking still uses the time before this limit.
					bestSpec = currentSpec.AdjustedTimeSpec(TimeSpan.FromSeconds(Math.Max(totalNoisetTime, 0.1)));
					}
				}
			return bestSpec;
            }

        }
    }
