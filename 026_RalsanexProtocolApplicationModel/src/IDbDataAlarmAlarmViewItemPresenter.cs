namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Alarm indicator presenter of an alarm container.
    /// </summary>
    public interface IDbDataAlarmAlarmViewItemPresenter : IDbDataStateAlarmViewItemPresenter
    {
    }
}
