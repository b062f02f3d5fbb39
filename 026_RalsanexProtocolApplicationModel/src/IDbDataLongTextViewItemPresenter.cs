namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a long value.
    /// </summary>
    public interface IDbDataLongTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
