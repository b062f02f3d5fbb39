namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a string value.
    /// </summary>
    public interface IDbDataStringTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
