namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a float value that steps up and down.
    /// </summary>
    public interface IDbDataFloatIncrementalTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
