namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a byte value.
    /// </summary>
    public interface IDbDataByteTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
