namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a counter value.
    /// </summary>
    public interface IDbDataCounterViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
