namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a double value.
    /// </summary>
    public interface IDbDataDoubleTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
