namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Alarm list presenter showing an alarm container as on or off.
    /// </summary>
    public interface IDbDataAlarmAlarmOnOffAppendageViewItemPresenter : IDbDataStateViewItemPresenter
    {
    }
}
