using System.Collections.ObjectModel;
using Ralsanex.Kernos;

namespace Ralsanex.Umm.Olts
{
   /// <summary>
   /// Defines measure data.
   /// </summary>
   public interface IOltsMeasureData : IMeasureData
   {
      /// <summary>
      /// Gets the correction factor.
      /// </summary>
      double CorrectionFactor { get; }

      /// <summary>
      /// Unit in which values are stored; it may differ from the unit used for display.
      /// </summary>
      PowerUnit PersistedPowerUnit { get; }

      /// <summary>
      /// Unit used for display, kept separate from the stored unit.
      /// </summary>
      PowerUnit DisplayedPowerUnit { get; }

      /// <summary>
      /// Gets the measure state.
      /// </summary>
      MeasureState State { get; }

      /// <summary>
      /// Gets the available power values
      /// </summary>
      ReadOnlyCollection<IPowerValue> PowerValues { get; }

      /// <summary>
      /// Gets a power value
      /// </summary>
      /// <param name="pPowerValueId">The unique id of the power value</param>
      /// <returns></returns>
      IPowerValue this[string pPowerValueId] { get; }

      /// <summary>
      /// Validates the given power value with the threshold element
      /// </summary>
      /// <param name="pValue"></param>
      /// <param name="pElement"></param>
      /// <returns></returns>
      MeasureState ValidatePowerValue(IPowerValue pValue, IThresholdElement pElement);
   }
}
