namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// List presenter of a value chosen among the valid list of the database data.
    /// </summary>
    public interface IDbDataValidListViewItemPresenter<DataType> : IBaseListViewItemPresenter<DataType>
    {
    }
}
