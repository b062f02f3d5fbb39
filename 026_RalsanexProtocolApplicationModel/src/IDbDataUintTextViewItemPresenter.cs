namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a uint value.
    /// </summary>
    public interface IDbDataUintTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
