namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Alarm indicator presenter of a database data value.
    /// </summary>
    public interface IDbDataStateAlarmViewItemPresenter : IDbDataStateViewItemPresenter
    {
    }
}
