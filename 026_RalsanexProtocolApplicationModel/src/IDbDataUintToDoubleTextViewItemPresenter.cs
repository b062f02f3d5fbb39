namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a uint value shown as a double.
    /// </summary>
    public interface IDbDataUintToDoubleTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
