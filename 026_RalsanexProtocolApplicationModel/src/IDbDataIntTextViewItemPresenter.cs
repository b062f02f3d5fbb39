namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of an int value.
    /// </summary>
    public interface IDbDataIntTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
