namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text view item presenter of a database data value.
    /// </summary>
    public interface IDbDataValueTextViewItemPresenter : IDbDataStateViewItemPresenter
    {
    }
}
