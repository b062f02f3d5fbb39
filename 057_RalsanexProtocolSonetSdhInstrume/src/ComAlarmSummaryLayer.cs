namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    /// <summary>
    /// Coclass interface of AlarmSummaryLayer: a summary layer of the alarm summary, as the instrument reports it,
    /// as 235's wrappers copy it and as 236's report queries read it.
    /// </summary>
    public interface ComAlarmSummaryLayer : IAlarmSummaryLayer
    {
    }
}
