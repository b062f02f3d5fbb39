namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// String text presenter whose view item takes clicks.
    /// </summary>
    public interface IDbDataStringClickableTextViewItemPresenter : IDbDataStringTextViewItemPresenter
    {
    }
}
