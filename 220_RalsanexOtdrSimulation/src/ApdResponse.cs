/*
 * Applies an avalanche photodiode receiver stage to simulated OTDR data. The constructor prepares
 * the first APD model from the module info with an APD gain model and a pole transfer function.
 * ApplyResponse picks the stored model nearest the exact wavelength, scales the data through its
 * gain and then filters the trace through the poles. ApplyApdGainLinearisation separately passes
 * the first model's parameters to the linearisation of acquisition data.
 */
namespace Ralsanex.Otdr.Simulation
{
	using System;

	/// <summary>
    /// This class with describe applies the response corresponding to an 
    /// APD electronic model
    /// </summary>
	public class ApdResponse:ElectronicResponseBase
	{
        private ApdModelCollection apdModelList = new ApdModelCollection();

        #region Constructors

		public ApdResponse()
		{
		}

		public ApdResponse(AcquisitionData acquisitionData, ModuleInfo moduleInfo) 
            : base(acquisitionData, moduleInfo)
		{

			// Only index 0 is used, and that object is the one held by moduleInfo, so the Gain and
			// TransferFunction set below also replace its values there.
			if(moduleInfo.ApdModelList.Count == 0)            
                throw new ArgumentException("Apd Model List in moduleInfo must have at least one Apd Model");

            this.apdModelList = new ApdModelCollection();
            // we use the first APD model only
            ApdModel apdModel = moduleInfo.ApdModelList[0];
            
            apdModel.Gain = new GainModelApd(apdModel.Vbr, 
                                              apdModel.EquivalentSeriesResistance, 
                                              apdModel.GainCurveConstant);

            // set to the typical Apd gain
            apdModel.Gain.Gain = Math.Pow(10.0, acquisitionData.TypicalApdGain / 5.0);

            apdModel.TransferFunction = new TransferFunctionModel();
            // The fixed pole comes first; poles from corrections at the ApdOutputCurrent stage
            // follow in list order.
            apdModel.TransferFunction.Poles.Add(new Pole(0.5e+9, 1.0));
			
			foreach ( PonTailingCorrection ponTailingCorrection in acquisitionData.PonTailingCorrectionList ) 
			{
				// Defect 40554 : Acquired fiber length too high after building a 70 km fiber model with 28 db ghosts and a 1310 or 1625 nm pulse
				// For criteria to apply a pole filter and exponential attenuation on the whole trace (depending
				// on the PON Tailing information)
				if ( ponTailingCorrection.RxStage == RxStage.ApdOutputCurrent )
				{
					apdModel.TransferFunction.Poles.Add ( new Pole ( ponTailingCorrection.Pole, ponTailingCorrection.Gain ) );
				}
			}
            this.apdModelList.Add(apdModel);
		}
		#endregion Constructors

        public ApdModelCollection ApdModelList 
        {
            get { return this.apdModelList; }
            set 
            {
                if(value == null)
                    throw new ArgumentNullException();
                this.apdModelList = value;
            }
        }

        public override SimulationData ApplyResponse(SimulationData data)
        {
            // The gain step scales the trace, Rbs, injection level, noise offset and reflections
            // in place; only afterwards is the trace filtered and assigned back.
            ApdModel apdModel = this.GetApdParameters(this.AcquisitionData.ExactWavelength);
            
            apdModel.Gain.ApplyGain(data);

            data.Trace = apdModel.TransferFunction.ApplyResponse(data.Trace,
                                                                        data.TimeResolution);
            return data;
        }

		public void ApplyApdGainLinearisation ( AcquisitionData acqData )
		{
			Ralsanex.Otdr.SignalProcessing.ApdModelling modelling = new Ralsanex.Otdr.SignalProcessing.ApdModelling ();
			ApdModel apdModel = this.ApdModelList[0];
			modelling.Rs = apdModel.EquivalentSeriesResistance;
			modelling.Vbr = apdModel.Vbr;
			modelling.CurveConstant = apdModel.GainCurveConstant;
			modelling.LineariseAcqData ( acqData );
			// The flag is set only after LineariseAcqData returns, so an exception leaves it
			// unchanged.
			acqData.ApdLinearisationApplied = true;
		}

        public ApdModel GetApdParameters(double wavelength)
        {
            int index;
            // The scan assumes ascending Wavelength order. Example: with entries 1310, 1550 and
            // 1625 and a target of 1500, it stops at index 1; 1550 is 50 away against 190 for
            // 1310, so 1550 is returned.
            for(index = 0;index < this.apdModelList.Count ;++index)
            {
                if(this.apdModelList[index].Wavelength > wavelength)
                    break;
            }
            int indexMinus = Math.Max(0, index-1);
            // Clamping keeps both neighbours in range beyond either end of the list; an empty list
            // gives indexPlus -1, and the indexer throws.
            int indexPlus  = Math.Min(index, this.apdModelList.Count - 1);
            
            //get the closer wavelength
            if( Math.Abs(this.apdModelList[indexPlus].Wavelength - wavelength) <
                Math.Abs(this.apdModelList[indexMinus].Wavelength- wavelength))
            {
                return this.apdModelList[indexPlus];
            }
            else
            {
                // Ties, and NaN wavelengths (the ApdModel default), fall through to indexMinus.
                return this.apdModelList[indexMinus];
            }
        }
	}
}
