using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	/// <summary>
	/// Contains methods that help the Adaptive Content specific to a Sonet/Sdh application
	/// to update itself.  Keep these methods static.
	/// </summary>
	public static class SonetSdhFeatureAdaptiveContentHelper
	{
		/// <summary>
		/// When the SONET/SDH model layer is changed by some other AC (Model View Presenter)
		/// this causes the Adaptive Content to manifest these changes to the other AC's.  Some ACs
		/// need to know explicitly about this change, so this method exists to allow the Adaptive
		/// Content of different SonetSdh ACs to mostly integrate with these SonetSdh Specific settings.
		/// 
		/// However, it doesn't integrate them perfectly because Anything within the model can affect
		/// eachother, but the ACs only know about their own model layers.
		/// </summary>
		/// <param name="datamodel">The model as passed into the SonetSdh setup changed call.</param>
		/// <param name="sonetAC">Specific Adaptive Content to interact with.</param>
		/// <param name="modelPreviouslyChanged">True if the model has been changed before reaching this Adaptive Content.</param>
		/// <returns>True if the model has been changed up and after this call.</returns>
		public static bool OnSonetSdhSetupChanged(IDbObject datamodel, ISonetSdhAndLopTypeChangeAdaptiveContent sonetAC, bool modelPreviouslyChanged)
		{
			// Tracks whether this call changed the content; combined with modelPreviouslyChanged
			// at the end.
			bool updated = false;

			// With no content to update, nothing changes and only modelPreviouslyChanged decides
			// the result.
			if (sonetAC != null)
			{
				IDbSonetSdhSetup sonetSdhSetup = datamodel as IDbSonetSdhSetup;

				// The setup must be an IDbSonetSdhSetup whenever content is given; any other model
				// throws here.
				Guard.ThrowIfParamNull(sonetSdhSetup, "sonetSdhSetup");

				IDbData<HoType> hotype = sonetSdhSetup.Ho;
				IDbData<RateType> rateType = sonetSdhSetup.Rate;
				IDbData<LoType> lotype = sonetSdhSetup.Lo;

				// Mode and rate are only taken from received values; otherwise the content keeps
				// its current mode and rate.
				if (rateType.State == DataState.Readonly || rateType.State == DataState.Editable)
				{
					// A rate that is neither SONET nor SDH leaves the mode as Other.
					SonetSdhMode sonetSdhMode = SonetSdhMode.Other;
					RateType tmpRateType = rateType.Value;

					if (SonetSdhUtil.IsSonet(tmpRateType))
					{
						sonetSdhMode = SonetSdhMode.Sonet;
					}
					else if (SonetSdhUtil.IsSdh(tmpRateType))
					{
						sonetSdhMode = SonetSdhMode.Sdh;
					}

					if (sonetSdhMode != sonetAC.SonetSdhMode)
					{
						updated = true;
						sonetAC.SonetSdhMode = sonetSdhMode;
					}

					if (tmpRateType != sonetAC.RateType)
					{
						sonetAC.RateType = tmpRateType;
						updated = true;
					}
				}

				if (lotype.State == DataState.Readonly || lotype.State == DataState.Editable)
				{
					LoType tmpLoType = lotype.Value;
					ITFSonetSdhLoPositionContainer itfLoPositionContainer = sonetSdhSetup.LoPosition.Value;

					// The position containers are compared by reference here, so a new container
					// with equal values still counts as a change.
					if (tmpLoType != sonetAC.LoType || itfLoPositionContainer != sonetAC.LoPosition)
					{
						sonetAC.LoType = sonetSdhSetup.Lo.Value;
						sonetAC.LoPosition = sonetSdhSetup.LoPosition.Value;
						updated = true;
					}
				}
				else if (sonetAC.LoType != LoType.None)
				{
					sonetAC.LoType = LoType.None;
					updated = true;
				}

				if (hotype.State == DataState.Readonly || hotype.State == DataState.Editable)
				{
					HoType tmpHoType = hotype.Value;
					ITFSonetSdhHoPositionContainer itfHoPositionContainer = sonetSdhSetup.HoPosition.Value;

					// The first clause catches a position appearing when the content has none. The
					// field by field check after it runs only when both containers are non-null; a
					// position removed from the content also counts as a change.
					if ((itfHoPositionContainer != null && sonetAC.HoPosition == null) ||
						(itfHoPositionContainer == null && sonetAC.HoPosition != null) ||
						(tmpHoType != sonetAC.HoType ||
						 (itfHoPositionContainer != null && sonetAC.HoPosition != null &&
						 (itfHoPositionContainer.AValue.Value != sonetAC.HoPosition.AValue.Value ||
						 itfHoPositionContainer.BValue.Value != sonetAC.HoPosition.BValue.Value ||
						 itfHoPositionContainer.BValueStep.Value != sonetAC.HoPosition.BValueStep.Value ||
						 itfHoPositionContainer.CValue.Value != sonetAC.HoPosition.CValue.Value ||
						 itfHoPositionContainer.DValue.Value != sonetAC.HoPosition.DValue.Value ||
						 itfHoPositionContainer.EValue.Value != sonetAC.HoPosition.EValue.Value ||
						 itfHoPositionContainer.Ho.Value != sonetAC.HoPosition.Ho.Value ||
						 itfHoPositionContainer.Rate.Value != sonetAC.HoPosition.Rate.Value ||
						 itfHoPositionContainer.SequentialValue.Value != sonetAC.HoPosition.SequentialValue.Value ||
						 itfHoPositionContainer.SequentialValueStep.Value != sonetAC.HoPosition.SequentialValueStep.Value))))
					{
						sonetAC.HoType = hotype.Value;
						sonetAC.HoPosition = sonetSdhSetup.HoPosition.Value;
						updated = true;
					}
				}
				else if (sonetAC.HoType != HoType.None)
				{
					sonetAC.HoType = HoType.None;
					updated = true;
				}
			}

			// A change made earlier in the chain is passed on even when this call changed nothing.
			if (modelPreviouslyChanged) { return true; }
			
			return updated;
		}
	}
}
