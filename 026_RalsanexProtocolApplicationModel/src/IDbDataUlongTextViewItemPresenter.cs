namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a ulong value.
    /// </summary>
    public interface IDbDataUlongTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
