namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Alarm appendage presenter showing a boolean as set or clear.
    /// </summary>
    public interface IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter : IDbDataStateViewItemPresenter
    {
    }
}
