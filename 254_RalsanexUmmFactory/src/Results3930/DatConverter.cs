/*
 * Converts result files with a fixed text signature into the library's measure model. LoadCable
 * checks the file header with IsDatFile and, if it matches, reads the whole cable through
 * Reader3920Class. NewMeasure builds an empty PM, ORL or FasTest measure with the type taken from
 * the fiber test. The base class then passes it to ProcessProperties once per result key. That
 * method dispatches on the measure type set earlier and appends one data record, and possibly one
 * threshold, to the measure.
 */
using System;
using System.IO;

using Ralsanex.Kernos;

using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.Geometry;

using Results3930;
using OltsConvertersLib;

namespace Ralsanex.Umm.Factory.Results3930
{
	/// <summary>
	/// Supplies the file-specific steps of BaseResults3930Converter: header detection, cable
	/// loading, creating the measure, and mapping each per-key result.
	/// </summary>
	public class DatConverter : BaseResults3930Converter
	{
		#region Constructors
		public DatConverter()
		{
		}
		#endregion
		
		#region BaseResults3930Converter implementation
		/// <summary>
		/// Returns null for a file without the signature so the caller can tell it is not this
		/// format. Otherwise the reader's output replaces the CableClass instance created first,
		/// and the explicit cast requires that object to implement ICable2.
		/// </summary>
		protected override ICable2 LoadCable(Uri pUri)
		{
			if(!IsDatFile( pUri )) return null;
			
			ICable iC = new CableClass();
			new Reader3920Class(){FileName = pUri.LocalPath}.Read(out iC);
			
			return (ICable2)iC;
		}
		/// <summary>
		/// File.Open throws if the path is missing or unreadable. The file must be strictly longer
		/// than the signature: a file holding only the signature returns false.
		/// </summary>
		private bool IsDatFile(Uri pUri)
		{
			using(var iS = File.Open(pUri.LocalPath, FileMode.Open, FileAccess.Read))
			{
				if(!iS.CanRead || iS.Length <= "DORLEREX-MULTITEST FILE".Length)
					return false;
				
				var iChangedFormat = "DORLEREX-MULTITEST FILE".ToCharArray();
				var iFormat = new byte["DORLEREX-MULTITEST FILE".Length];
				
				iS.Read(iFormat, 0, "DORLEREX-MULTITEST FILE".Length);
				
				// Each signature char is compared with one raw byte by numeric value, so the check
				// works byte-for-byte for an ASCII signature.
				for(var iI = 0; iI < "DORLEREX-MULTITEST FILE".Length; iI++)
					if(iChangedFormat[iI] != iFormat[iI])
						return false;
			}
			return true;
		}
		/// <summary>
		/// Returns null for any measure type other than PM, PowerMonitor, ORL or FasTest. PM and
		/// PowerMonitor share the PMMeasure class and differ only by MeasureType. Every created
		/// measure gets a Ge detector and an empty threshold collection for ProcessProperties to
		/// fill.
		/// </summary>
		protected override Measure NewMeasure(IFiberTest5 pFiberTest)
		{
			Measure iMeasure = null;
			var iMeasureType = Results3930Utils.GetMeasureType(pFiberTest);
			
			switch(iMeasureType)
			{
				case MeasureType.PM:
				case MeasureType.PowerMonitor: iMeasure = new PMMeasure(){
						Thresholds = new BasicPMThresholdGroup(){
							Elements = new BasicPMThresholdCollection()},
						DetectorType = DetectorType.Ge};break;
				case MeasureType.ORL: iMeasure = new ORLMeasure(){
						Thresholds = new BasicPMThresholdGroup(){
							Elements = new BasicPMThresholdCollection()},
						DetectorType = DetectorType.Ge};break;
				case MeasureType.FasTest: iMeasure = new FasTestMeasure(){
						Thresholds = new BasicPMThresholdGroup(){
							Elements = new BasicPMThresholdCollection()},
						DetectorType = DetectorType.Ge};break;
			}
			if(iMeasure != null)
			{
				// ProcessProperties later switches on this value and casts to the matching class,
				// so it must stay consistent with the class chosen above.
				iMeasure.MeasureType = iMeasureType;
				
				iMeasure.JobInformation = new JobInformation();
				iMeasure.CableInformation = new CableInformation();
				iMeasure.FiberInformation = new FiberInformation();
				
				iMeasure.UnitA = new UnitInformation();
				iMeasure.UnitB = new UnitInformation();
				
				iMeasure.Converter = GetType().ToString();
				iMeasure.ConverterVersion = GetType().Assembly.GetName().Version.ToString();
				// DateTime.Now records local time, not UTC.
				iMeasure.ConversionDate = DateTime.Now;
				iMeasure.OriginalFormat = FileFormat.DAT;
			}
			return iMeasure;
		}
		/// <summary>
		/// Does nothing: for this format, thresholds are built from the per-key result values in
		/// the other overload.
		/// </summary>
		protected override void ProcessProperties(IThreshold3 pObj, Measure pMeasure)
		{
		}
		/// <summary>
		/// Reads the result for one key through IResult8 and adds one data record to the measure.
		/// pMeasure must come from NewMeasure so the casts in each case match its MeasureType.
		/// Unknown types fall through the switch with no change.
		/// </summary>
		protected override void ProcessProperties(IFiberTest5 pObj, int pKey, Measure pMeasure)
		{
			var iMeasureType = pMeasure.MeasureType;
			var iRes = pObj as IResult8;
			
			switch(iMeasureType)
			{
				case MeasureType.PowerMonitor :
					var iPowerResolutionPowerMonitor = Results3930Utils.ConvertToResolution(iRes.get_PowerdBmResolution(pKey));	
					var iWattResolutionPowerMonitor = Results3930Utils.ConvertToResolution(iRes.get_PowerWattResolution(pKey));
					
					// Absolute power, with Unit.Percent passed to GetUnitOfMeasure where the PM
					// case passes Unit.dB. There is no reference power.
					var iMeasureDataPowerMonitor = new PMMeasureData{
						Power = new PMMeasureValue(),
						MeasurementMode = PMMeasurementMode.AbsolutePower, 
						MeasurementUnit = Results3930Utils.GetUnitOfMeasure(pObj, Unit.Percent),
						Wavelength = iRes.get_DisplayWavelength(pKey),
						CorrectionFactor = iRes.get_CorrectionFactor(pKey)};
								
					iMeasureDataPowerMonitor.Power.Value = iRes.get_Power(pKey);					
					iMeasureDataPowerMonitor.Power.ResolutionDBm = iPowerResolutionPowerMonitor;					
					iMeasureDataPowerMonitor.Power.ResolutionWatt = iWattResolutionPowerMonitor;
					// Resolutions and raw values are set before the correction factor is applied.
					iMeasureDataPowerMonitor.ApplyCorrectionFactor();
						
					// Only the power threshold pair is real; the loss, attenuation,
					// referenced-power and ORL pairs are passed as NaN/false.
					var iThresholdPowerMonitor = Results3930Utils.GetBasicPMThreshold(
						iMeasureDataPowerMonitor.Wavelength,
						iRes.get_ThresholdPower(pKey), iRes.get_ThresholdPowerActive(pKey),
						double.NaN, false, double.NaN, false, double.NaN, false, double.NaN, false);
					
					var iPMeasure = (PMMeasure)pMeasure;
					
					iPMeasure.Measures.Add( iMeasureDataPowerMonitor );
					// A null threshold is not stored, so the measure can have fewer threshold
					// elements than data records.
					if(iThresholdPowerMonitor != null)
						iPMeasure.Thresholds.Elements.Add(iThresholdPowerMonitor);
					
					break;
				case MeasureType.PM :
					var iPowerResolution = Results3930Utils.ConvertToResolution(iRes.get_PowerdBmResolution(pKey));	
					var iWattResolution = Results3930Utils.ConvertToResolution(iRes.get_PowerWattResolution(pKey));
					
					var iMeasureData = new PMMeasureData{
						Power = new PMMeasureValue(),
						ReferencePower = new PMMeasureValue(),
						MeasurementMode = PMMeasurementMode.RelativePower, 
						MeasurementUnit = Results3930Utils.GetUnitOfMeasure(pObj, Unit.dB),
						Wavelength = iRes.get_DisplayWavelength(pKey),
						CorrectionFactor = iRes.get_CorrectionFactor(pKey)};
								
					iMeasureData.Power.Value = iRes.get_Power(pKey);
					iMeasureData.ReferencePower.Value = iRes.get_Reference(pKey);
					
					// The dBm resolution from the file is reused as the dB resolution for
					// referenced power and insertion loss, since the file supplies no separate dB
					// resolution.
					iMeasureData.Power.ResolutionDBm = iPowerResolution;
					iMeasureData.Power.ResolutionWatt = iWattResolution;
					
					iMeasureData.ReferencePower.ResolutionDBm = iPowerResolution;
					iMeasureData.ReferencePower.ResolutionWatt = iWattResolution;
					
					iMeasureData.ReferencedPower.ResolutionDB = iPowerResolution;
					iMeasureData.InsertionLoss.ResolutionDB = iPowerResolution;
					
					iMeasureData.ApplyCorrectionFactor();
						
					var iThreshold = Results3930Utils.GetBasicPMThreshold(
						iMeasureData.Wavelength,
						iRes.get_ThresholdPower(pKey), iRes.get_ThresholdPowerActive(pKey), 
						iRes.get_ThresholdLoss(pKey), iRes.get_ThresholdLossActive(pKey), 
						iRes.get_ThresholdAttenuation(pKey), iRes.get_ThresholdAttenuationActive(pKey),
						iRes.get_ThresholdReferencedPower(pKey), iRes.get_ThresholdReferencedPowerActive(pKey), 
						double.NaN, false);
					
					var iPm = (PMMeasure)pMeasure;
					
					iPm.Measures.Add( iMeasureData );
					if(iThreshold != null)
						iPm.Thresholds.Elements.Add(iThreshold);
					
					break;
				case MeasureType.ORL :
					var iORLMeasureData = new ORLMeasureData {
						ORLParasiticPower = new PMMeasureValue(),
						ORLReflectPower = new PMMeasureValue(),
						ORLEmittedPower = new PMMeasureValue(),
						ORLReference = new PMMeasureValue(),
						MeasurementUnit = Unit.dB,
						Wavelength = iRes.get_DisplayWavelength(pKey),
						CorrectionFactor = iRes.get_CorrectionFactor(pKey)};
					
					iORLMeasureData.ORLParasiticPower.Value = iRes.get_OrlParasiticPower(pKey);
					iORLMeasureData.ORLReflectPower.Value = iRes.get_OrlReflectPower(pKey);
					iORLMeasureData.ORLEmittedPower.Value = iRes.get_OrlEmittedPower(pKey);
					iORLMeasureData.ORLReference.Value = iRes.get_OrlReference(pKey);
					
					// ORL and sensitivity resolution is fixed at 0.01 dB rather than read from the
					// file.
					iORLMeasureData.Orl.ResolutionDB = 0.01m;
					iORLMeasureData.ORLSensitivity.ResolutionDB = 0.01m;
					
					// Manually update the corrected values
					iORLMeasureData.ApplyCorrectionFactor();
					
					// Only the last pair, the ORL threshold, carries values here.
					var iORLThreshold = Results3930Utils.GetBasicPMThreshold(
						iORLMeasureData.Wavelength,
						double.NaN, false, 
						double.NaN, false, double.NaN, false, 
						double.NaN, false, 
						iRes.get_ThresholdOrl(pKey), iRes.get_ThresholdOrlActive(pKey));

					var iOrl = (ORLMeasure)pMeasure;
					
					iOrl.Measures.Add(iORLMeasureData);

					if(iORLThreshold != null)
						iOrl.Thresholds.Elements.Add(iORLThreshold);
					
					break;
				case MeasureType.FasTest:
					// Length and unit placement are stored on the shared measure, so each FasTest
					// key that has them overwrites the previous key's values.
					if(pObj.HasLength)
					{
						pMeasure.FiberInformation.Length = Results3930Utils.GetFiberLength(pObj);
						pMeasure.FiberInformation.LengthMode = LengthMeasurementMode.FasTest;
					}
					if(pObj.IsFTTx)
					{
						pMeasure.UnitA.CloserToCO = Results3930Utils.GetUnitAIsCloserToCO(pObj, pKey);
						// The two units are kept opposite: if unit A is closer to the central
						// office, unit B is not.
						pMeasure.UnitB.CloserToCO = !pMeasure.UnitA.CloserToCO;
					}
					
					var iFasTestMeasureData = new FasTestMeasureData {
						ORLParasiticPower = new PMMeasureValue(),
						ORLReflectPower = new PMMeasureValue(),
						ORLEmittedPower = new PMMeasureValue(),
						ORLReference = new PMMeasureValue(),
						FasTestEmittedPower = new PMMeasureValue(),
						FasTestReceivedPower = new PMMeasureValue(),
						FasTestOffset = new PMMeasureValue(),
						MeasurementUnit = Unit.dB,
						Wavelength = iRes.get_DisplayWavelength(pKey),
						CorrectionFactor = iRes.get_CorrectionFactor(pKey)};

					iFasTestMeasureData.ORLParasiticPower.Value = iRes.get_OrlParasiticPower(pKey);
					iFasTestMeasureData.ORLReflectPower.Value = iRes.get_OrlReflectPower(pKey);
					iFasTestMeasureData.ORLEmittedPower.Value = iRes.get_OrlEmittedPower(pKey);
					// Unlike the ORL case, the reference slot is filled from the ORL offset.
					iFasTestMeasureData.ORLReference.Value = iRes.get_OrlOffset(pKey);
					
					iFasTestMeasureData.FasTestEmittedPower.Value = iRes.get_IlEmitted(pKey);
					iFasTestMeasureData.FasTestReceivedPower.Value = iRes.get_IlReceivedPower(pKey);
					iFasTestMeasureData.FasTestOffset.Value = iRes.get_IlOffset(pKey);
					iFasTestMeasureData.FasTestOffset.PowerUnit = PowerUnit.dB;
					
					iFasTestMeasureData.MeasureDirection = Results3930Utils.GetDirection(pObj, pKey);
					
					iFasTestMeasureData.Orl.ResolutionDB = 0.01m;
					iFasTestMeasureData.ORLSensitivity.ResolutionDB = 0.01m;
					iFasTestMeasureData.FasTestInsertionLoss.ResolutionDB = 0.01m;
					iFasTestMeasureData.FasTestReference.ResolutionDB = 0.01m;
					
					// Manually update the corrected values
					iFasTestMeasureData.ApplyCorrectionFactor();
					
					var iRequestedMeasurement = iRes.get_RequestedMeasurement(pKey);
					
					// The requested-measurement value is treated as bit flags: 4 marks loss data
					// and 2 marks ORL data. For example, 6 sets both flags, 2 sets only
					// HasOrlData, and 1 sets neither.
					if((iRequestedMeasurement & 4) != 0)
						iFasTestMeasureData.HasLossData = true;
					if((iRequestedMeasurement & 2) != 0)
						iFasTestMeasureData.HasOrlData = true;
					
					// Power and referenced-power thresholds are left NaN/false; loss, attenuation
					// and ORL come from the file.
					var iFasTestThreshold = Results3930Utils.GetBasicPMThreshold(
						iFasTestMeasureData.Wavelength,
						double.NaN, false, 
						iRes.get_ThresholdLoss(pKey), iRes.get_ThresholdLossActive(pKey), 
						iRes.get_ThresholdAttenuation(pKey), iRes.get_ThresholdAttenuationActive(pKey), 
						double.NaN, false, 
						iRes.get_ThresholdOrl(pKey), iRes.get_ThresholdOrlActive(pKey));
					
					var iFasTest = (FasTestMeasure)pMeasure;
					
					iFasTest.Measures.Add(iFasTestMeasureData);

					// A threshold is added only if none already matches this wavelength. If
					// several keys share a wavelength, the first key's threshold is kept.
					if(iFasTestThreshold != null && 
						((IMeasure)iFasTest).FindThresholdElements(ThresholdPredicate.Create(iFasTestMeasureData.Wavelength).MatchElement).Count == 0)
						iFasTest.Thresholds.Elements.Add(iFasTestThreshold);
				
					break;
			}
		}
		#endregion
	}
}
