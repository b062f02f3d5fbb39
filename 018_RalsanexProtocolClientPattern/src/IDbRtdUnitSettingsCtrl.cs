using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Controller through which the current Rtd unit is set.
    /// </summary>
    public interface IDbRtdUnitSettingsCtrl : IDbObjectController, IDbObjectProcessor
    {
        void SetCurrentRtdUnit(RtdUnit rtdUnit);
    }
}
