namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a long value that steps up and down.
    /// </summary>
    public interface IDbDataLongIncrementalTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
