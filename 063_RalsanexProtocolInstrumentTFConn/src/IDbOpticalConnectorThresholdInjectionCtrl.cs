using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Threshold values are written in whatever unit is currently active for that threshold, so
    /// switch the unit with SetActiveThresholdUnit before calling SetThresholdValueOnActiveUnit, or
    /// the number is read in the old unit.
    /// </summary>
    public interface IDbOpticalConnectorThresholdInjectionCtrl : IDbBaseThresholdInjectionCtrl
    {
        // \brief Sets the active threshold unit of a particular threshold.
        //
        // \param thresholdId [in]: The threshold to be set.
        //
        // \param thresholdUnitId [in]: The unit to be set.
        //
        void SetActiveThresholdUnit(OpticalThreshold thresholdId, ThresholdUnit thresholdUnitId);

        // \brief Sets the threshold on the default or the active unit of a particular threshold.
        //
        // \param thresholdId [in]: The threshold to be set.
        //
        // \param thresholdValue [in]: The value to be set.
        //
        void SetThresholdValueOnActiveUnit(OpticalThreshold thresholdId, double thresholdValue);
    }
}
