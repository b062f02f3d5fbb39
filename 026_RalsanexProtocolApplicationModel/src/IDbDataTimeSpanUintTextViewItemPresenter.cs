namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a time span held as a uint.
    /// </summary>
    public interface IDbDataTimeSpanUintTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
