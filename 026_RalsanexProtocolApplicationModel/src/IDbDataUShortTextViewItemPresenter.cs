namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a ushort value.
    /// </summary>
    public interface IDbDataUShortTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
