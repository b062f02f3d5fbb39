namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// List presenter of a value chosen within the range of the database data.
    /// </summary>
    public interface IDbDataRangeListViewItemPresenter<DataType> : IBaseListViewItemPresenter<DataType>
    {
    }
}
