namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of an int value that steps up and down.
    /// </summary>
    public interface IDbDataIntIncrementalTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
