namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a double value that steps up and down.
    /// </summary>
    public interface IDbDataDoubleIncrementalTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
