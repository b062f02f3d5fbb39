namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// List presenter of a boolean value.
    /// </summary>
    public interface IDbDataBoolListViewItemPresenter : IBaseListViewItemPresenter<bool>
    {
    }
}
