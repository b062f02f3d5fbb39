/*
 * Static helpers shared by the Results3930 converters. They map Results3930 codes to Kernos enums,
 * turn decimal counts into resolutions, and build BasicPMThreshold objects from raw values. The
 * private constructor keeps the class from being instantiated.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm.Factory.Results3930
{
	public sealed class Results3930Utils
	{
		private Results3930Utils()
		{
		}

		/// <summary>
		/// Example: 3 decimals give 1/10^3 = 0.001. Zero or a negative count gives 1.
		/// </summary>
		internal static decimal ConvertToResolution(int pNbDecimals)
		{
			if (pNbDecimals < 1) {
				return 1m;
			}
			return 1.0m / (decimal) Math.Pow(10, pNbDecimals);
		}

		internal static double GetFiberLength(global::Results3930.IFiberTest5 pObj)
		{
			double p1, p2;
			Array p3, p4;
			// The length is the third out value of GetChromaticalDispertion.
			pObj.GetChromaticalDispertion(out p1, out p1, out p2, out p3, out p4);
			return p2;
		}

		internal static MeasureDirection GetDirection(global::Results3930.IFiberTest5 pObj, int pKey)
		{
			global::Results3930.IResult8 res = pObj as global::Results3930.IResult8;
			// FTTx tests use the premises/CO flags, and other tests use the local/remote
			// direction. When no flag or direction matches, the result is BOTH.
			if (pObj.IsFTTx) {
				if (res.get_IsPremiseToCo(pKey)) return MeasureDirection.PremisesToCO;
				if (res.get_IsCoToPremise(pKey)) return MeasureDirection.COtoPremises;
			}
			else {
				if (res.get_Direction(pKey) == global::Results3930.EDirection.EDirectionLocalToRemote) return MeasureDirection.AtoB;
				if (res.get_Direction(pKey) == global::Results3930.EDirection.EDirectionRemoteToLocal) return MeasureDirection.BtoA;
			}
			return MeasureDirection.BOTH;
		}

		internal static bool GetUnitAIsCloserToCO(global::Results3930.IFiberTest5 pObj, int pKey)
		{
			global::Results3930.IResult8 res = pObj as global::Results3930.IResult8;
			// Because == binds tighter than &&, this is IsFTTx && ((direction is LocalToRemote) ==
			// IsCoToPremise). For example, an FTTx local-to-remote result that is also
			// CO-to-premise gives true.
			return pObj.IsFTTx && (res.get_Direction(pKey) == global::Results3930.EDirection.EDirectionLocalToRemote)
				== res.get_IsCoToPremise(pKey);
		}

		internal static Unit GetUnitOfMeasure(global::Results3930.IFiberTest5 pObj, Unit pDefault)
		{
			// dB and dBr both map to dB. Any unlisted code returns the caller's default.
			switch ((global::Results3930.EPMUnitOfMeasure) pObj.UnitOfMeasure) {
				case global::Results3930.EPMUnitOfMeasure.PmUomDb:
					return Unit.dB;
				case global::Results3930.EPMUnitOfMeasure.PmUomDbr:
					return Unit.dB;
				case global::Results3930.EPMUnitOfMeasure.PmUomDbm:
					return Unit.dBm;
				case global::Results3930.EPMUnitOfMeasure.PmUomWatt:
					return Unit.W;
				default:
					return pDefault;
			}
		}

		internal static MeasureType GetMeasureType(global::Results3930.IFiberTest5 pFiberTest)
		{
			// Tier1 and FiberPmv tests map to InsertionLoss. Any unlisted type throws.
			switch (pFiberTest.Type) {
				case (int) global::Results3930.EFiberLinkTestType.EFiberTestTypeTier1:
				case (int) global::Results3930.EFiberLinkTestType.EFiberTestTypeFiberPmv:
					return MeasureType.InsertionLoss;
				case (int) global::Results3930.EFiberLinkTestType.EFiberTestTypeDpm:
					return MeasureType.PMD;
				case (int) global::Results3930.EFiberLinkTestType.EFiberTestTypeOt2:
					return MeasureType.PMV;
				case (int) global::Results3930.EFiberLinkTestType.EFiberTestTypeOt3:
					return MeasureType.PMV_LD;
				default:
					throw new Exception("Unsupported FiberTest");
			}
		}

		internal static BasicPMThreshold GetBasicPMThreshold(double pWavelength,
															 double pPower, bool pPowerActive,
															 double pLoss, bool pLossActive,
															 double pAttenuation, bool pAttenuationActive,
															 double pReferencedPower, bool pRefActive,
															 double pOrl, bool pOrlActive)
		{
			// NaN marks an absent value. When all five values are absent, null is returned, and
			// callers add a threshold only when the result is non-null.
			if (double.IsNaN(pPower) && double.IsNaN(pLoss) && double.IsNaN(pAttenuation) && double.IsNaN(pReferencedPower) && double.IsNaN(pOrl)) {
				// filter: no threshold.
				return null;
			}
			var th = new BasicPMThreshold() {Wavelength = pWavelength};
			// Each present value becomes a ThresholdValue whose Fail is the raw value and whose
			// Applicable is the matching active flag.
			if (!double.IsNaN(pPower)) {
				th.MinimumPower = new ThresholdValue() {
					ThresholdValueType = OltsValueType.AbsolutePower,
					Fail = pPower,
					Applicable = pPowerActive,
				};
			}
			if (!double.IsNaN(pLoss)) {
				th.MaximumLoss = new ThresholdValue() {
					ThresholdValueType = OltsValueType.Loss,
					Fail = pLoss,
					Applicable = pLossActive,
				};
			}
			if (!double.IsNaN(pAttenuation)) {
				th.Attenuation = new ThresholdValue() {
					ThresholdValueType = OltsValueType.LossPerLength,
					Fail = pAttenuation,
					Applicable = pAttenuationActive,
				};
			}
			if (!double.IsNaN(pReferencedPower)) {
				th.ReferencedPower = new ThresholdValue() {
					ThresholdValueType = OltsValueType.ReferencedPower,
					Fail = Ralsanex.Kernos.Convert.ToUnit(pReferencedPower, Unit.dBm, Unit.dBm),
					Applicable = pRefActive,
				};
			}
			if (!double.IsNaN(pOrl)) {
				th.Orl = new ThresholdValue() {
					ThresholdValueType = OltsValueType.Loss,
					Fail = pOrl,
					Applicable = pOrlActive,
				};
			}
			return th;
		}
	}
}
