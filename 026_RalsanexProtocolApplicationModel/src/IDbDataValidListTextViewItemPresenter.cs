namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a value taken from the valid list of the database data.
    /// </summary>
    public interface IDbDataValidListTextViewItemPresenter<DataType> : IDbDataStateViewItemPresenter
    {
    }
}
