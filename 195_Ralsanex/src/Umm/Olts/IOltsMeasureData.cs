/*
 * Describes measure data that holds power values, listed or looked up by id, with a correction
 * factor and persisted and displayed units.
 */
using Ralsanex.Umm;
using System.Collections.ObjectModel;
using Ralsanex.Kernos;

namespace Ralsanex.Umm.Olts
{
	internal interface IOltsMeasureData : IMeasureData, IOpticalElement
	{
		double CorrectionFactor { get; }
		PowerUnit PersistedPowerUnit { get; }
		PowerUnit DisplayedPowerUnit { get; }
		MeasureState State { get; }
		ReadOnlyCollection<IPowerValue> PowerValues { get; }
		IPowerValue this[string pPowerValueId] { get; }

		/// <summary>
		/// Checks one power value against a threshold element and returns the resulting state.
		/// </summary>
		MeasureState ValidatePowerValue(IPowerValue pValue, IThresholdElement pElement);
	}
}
