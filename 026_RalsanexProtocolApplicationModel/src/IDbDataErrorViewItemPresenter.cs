namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of an error value (seconds, count or rate).
    /// </summary>
    public interface IDbDataErrorViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
