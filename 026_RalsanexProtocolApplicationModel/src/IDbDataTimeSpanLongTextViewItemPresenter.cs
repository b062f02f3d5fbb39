namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a time span held as a long.
    /// </summary>
    public interface IDbDataTimeSpanLongTextViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
