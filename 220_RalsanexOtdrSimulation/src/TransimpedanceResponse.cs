/*
 * Simulates the transimpedance stage: gain, saturation, a pole-based frequency response, white
 * noise, then multiplication by the number of averages. A model supplied by ModuleInfo is used as
 * it is; otherwise the constructor builds a default from the acquisition settings.
 */
namespace Ralsanex.Otdr.Simulation
{
	using System;

	public class TransimpedanceResponse : ElectronicResponseBase
	{
		private ElectronicModel transimpedance;

		public TransimpedanceResponse(AcquisitionData acquisitionData, ModuleInfo moduleInfo, ObscureConfiguration configuration) : base(acquisitionData, moduleInfo, configuration)
		{
			if (moduleInfo.Transimpedance != null)
			{
				this.transimpedance = moduleInfo.Transimpedance;
				return;
			}
			this.transimpedance = new ElectronicModel();
			this.transimpedance.Gain = new GainModel();
			// For example, a TypicalAnalogGain of 10 gives a gain of 100.
			this.transimpedance.Gain.Gain = Math.Pow(10.0, acquisitionData.TypicalAnalogGain / 5.0);
			SaturationModelLog saturationModelLog = new SaturationModelLog();
			double fullScale = Math.Pow(2.0, (double)acquisitionData.BaseSumBits);
			// For example, 16 sum bits give a threshold of 49152 and a strength of 100/65536.
			saturationModelLog.Threshold = 0.75 * fullScale;
			saturationModelLog.Strength = 100.0 / fullScale;
			this.transimpedance.Saturation = saturationModelLog;
			Pole pole = new Pole();
			pole.Frequency = acquisitionData.Bandwidth;
			pole.Weight = 1.0;
			this.transimpedance.TransferFunction = new TransferFunctionModel();
			this.transimpedance.TransferFunction.Poles.Add(pole);
			// Each tailing correction for the ParallelFirstStageInternal stage adds a pole
			// weighted by its own gain, and these are summed with the bandwidth pole.
			foreach (PonTailingCorrection ponTailingCorrection in acquisitionData.PonTailingCorrectionList)
			{
				if (ponTailingCorrection.RxStage == RxStage.ParallelFirstStageInternal)
				{
					this.transimpedance.TransferFunction.Poles.Add(new Pole(ponTailingCorrection.Pole, ponTailingCorrection.Gain));
				}
			}
		}

		public ElectronicModel Transimpedance
		{
			get
			{
				return this.transimpedance;
			}
			set
			{
				this.transimpedance = value;
			}
		}

		/// <summary>
		/// Noise is added after filtering, so it is not band-limited, and before the summation
		/// gain, so it is scaled by the number of averages as well.
		/// </summary>
		public override SimulationData ApplyResponse(SimulationData data)
		{
			this.transimpedance.Gain.ApplyGain(data);
			this.transimpedance.Saturation.ApplySaturationEffect(data);
			data.Trace = this.transimpedance.TransferFunction.ApplyResponse(data.Trace, data.TimeResolution);
			this.AddNoise(data);
			this.ApplySummationGain(data);
			return data;
		}

		private void ApplySummationGain(SimulationData data)
		{
			GainModel gainModel = new GainModel();
			gainModel.Gain = (double)this.AcquisitionData.NumberOfAverages;
			gainModel.ApplyGain(data);
		}

		internal double GetOutputNoiseMagnitude()
		{
			return this.ModuleInfo.TzInputRmsNoise * this.Transimpedance.Gain.Gain;
		}

		internal void AddNoise(SimulationData data)
		{
			double outputNoiseMagnitude = this.GetOutputNoiseMagnitude();
			// For example, noise 0.01 with 1024 averages and factor 4 gives 0.01 / 16 = 0.000625,
			// which becomes 0.64 after the summation gain.
			double whiteNoiseAmplitude = outputNoiseMagnitude / Math.Sqrt((double)this.AcquisitionData.NumberOfAverages / (double)data.OverSamplingFactor);
			this.AddWhiteNoise(data.Trace, whiteNoiseAmplitude);
			this.AddWhiteNoise(data.NoiseOffset, whiteNoiseAmplitude);
		}
	}
}
