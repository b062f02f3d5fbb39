/*
 * Converts power-meter files into PMMeasure objects. ReaderPowerMeterFtbClass reads the file into
 * a Results3930 cable. Only PMV and PMV_LD fiber tests become measures, and the base skips the
 * rest. Each result index adds one PMMeasureData and, when any threshold value is set, one
 * BasicPMThreshold. PMV_LD results are stored as absolute power with dBm as the default unit. PMV
 * results are stored as relative power with a reference, with dB as the default unit.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm.Factory.Results3930
{
	public class PmvConverter : BaseResults3930Converter
	{
		public PmvConverter()
		{
		}

		protected override global::Results3930.ICable2 LoadCable(Uri pUri)
		{
			var reader = new OltsConvertersLib.ReaderPowerMeterFtbClass() {
				FileName = pUri.LocalPath,
			};
			global::Results3930.ICable cable = new global::Results3930.CableClass();
			// The reader hands back the cable through the out argument, and that cable is then
			// cast to ICable2.
			reader.Read(out cable);
			return (global::Results3930.ICable2) cable;
		}

		protected override Measure NewMeasure(global::Results3930.IFiberTest5 pFiberTest)
		{
			Measure measure = null;
			// An unknown test type makes GetMeasureType throw, and the exception leaves
			// CreateOpticalFile. InsertionLoss and PMD types give a null measure.
			var type = Results3930Utils.GetMeasureType(pFiberTest);
			switch (type) {
				case MeasureType.PMV_LD:
				case MeasureType.PMV:
					var pm = new PMMeasure() {
						Thresholds = new BasicPMThresholdGroup() {
							Elements = new BasicPMThresholdCollection()
						},
						DetectorType = DetectorType.USER1
					};
					measure = pm;
					break;
			}
			if (measure != null) {
				measure.MeasureType = type;
				// These objects are created here so the base handlers can fill them. UnitB is not
				// created, so remote unit names and serials are not kept.
				measure.JobInformation = new JobInformation();
				measure.CableInformation = new CableInformation();
				measure.FiberInformation = new FiberInformation();
				measure.UnitA = new UnitInformation();
				measure.Converter = GetType().ToString();
				measure.ConverterVersion = GetType().Assembly.GetName().Version.ToString();
				measure.ConversionDate = DateTime.Now;
				measure.OriginalFormat = FileFormat.PMV;
			}
			return measure;
		}

		/// <summary>
		/// Cable-level thresholds are ignored. Thresholds come only from each result.
		/// </summary>
		protected override void ProcessProperties(global::Results3930.IThreshold3 pObj, Measure pMeasure)
		{
		}

		protected override void ProcessProperties(global::Results3930.IFiberTest5 pObj, int pKey, Measure pMeasure)
		{
			var type = pMeasure.MeasureType;
			var res = pObj as global::Results3930.IResult8;
			switch (type) {
				case MeasureType.PMV_LD: {
					// The file stores a count of decimals. For example, 2 decimals become a
					// resolution of 0.01.
					var powerResolutionDBm = Results3930Utils.ConvertToResolution(res.get_PowerdBmResolution(pKey));
					var powerResolutionWatt = Results3930Utils.ConvertToResolution(res.get_PowerWattResolution(pKey));
					var data = new PMMeasureData() {
						Power = new PMMeasureValue(),
						MeasurementMode = PMMeasurementMode.AbsolutePower,
						MeasurementUnit = Results3930Utils.GetUnitOfMeasure(pObj, Unit.dBm),
						Wavelength = res.get_DisplayWavelength(pKey),
						CorrectionFactor = res.get_CorrectionFactor(pKey),
					};
					data.Power.Value = res.get_Power(pKey);
					// This call runs once Power.Value holds the value read from the file.
					data.ApplyCorrectionFactor();
					data.Power.ResolutionDBm = powerResolutionDBm;
					data.Power.ResolutionWatt = powerResolutionWatt;
					// An absolute-power result carries only a power threshold, so every other
					// threshold value is passed as NaN, meaning absent.
					var thPower = Results3930Utils.GetBasicPMThreshold(data.Wavelength,
						res.get_ThresholdPower(pKey), res.get_ThresholdPowerActive(pKey),
						double.NaN, false,
						double.NaN, false,
						double.NaN, false,
						double.NaN, false);
					var pm = (PMMeasure) pMeasure;
					pm.Measures.Add(data);
					if (thPower != null) {
						pm.Thresholds.Elements.Add(thPower);
					}
					break;
				}
				case MeasureType.PMV: {
					var powerResolutionDBm = Results3930Utils.ConvertToResolution(res.get_PowerdBmResolution(pKey));
					var powerResolutionWatt = Results3930Utils.ConvertToResolution(res.get_PowerWattResolution(pKey));
					var data = new PMMeasureData() {
						Power = new PMMeasureValue(),
						ReferencePower = new PMMeasureValue(),
						MeasurementMode = PMMeasurementMode.RelativePower,
						MeasurementUnit = Results3930Utils.GetUnitOfMeasure(pObj, Unit.dB),
						Wavelength = res.get_DisplayWavelength(pKey),
						CorrectionFactor = res.get_CorrectionFactor(pKey),
					};
					data.Power.Value = res.get_Power(pKey);
					data.ReferencePower.Value = res.get_Reference(pKey);
					data.Power.ResolutionDBm = powerResolutionDBm;
					data.Power.ResolutionWatt = powerResolutionWatt;
					data.ReferencePower.ResolutionDBm = powerResolutionDBm;
					data.ReferencePower.ResolutionWatt = powerResolutionWatt;
					// The dBm resolution is reused for the dB values of referenced power and
					// insertion loss.
					data.ReferencedPower.ResolutionDB = powerResolutionDBm;
					data.InsertionLoss.ResolutionDB = powerResolutionDBm;
					data.ApplyCorrectionFactor();
					var th = Results3930Utils.GetBasicPMThreshold(data.Wavelength,
						res.get_ThresholdPower(pKey), res.get_ThresholdPowerActive(pKey),
						res.get_ThresholdLoss(pKey), res.get_ThresholdLossActive(pKey),
						res.get_ThresholdAttenuation(pKey), res.get_ThresholdAttenuationActive(pKey),
						res.get_ThresholdReferencedPower(pKey), res.get_ThresholdReferencedPowerActive(pKey),
						double.NaN, false);
					var pm = (PMMeasure) pMeasure;
					pm.Measures.Add(data);
					if (th != null) {
						pm.Thresholds.Elements.Add(th);
					}
					break;
				}
			}
		}
	}
}
