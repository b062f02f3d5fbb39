namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Button presenter whose press executes the operation on the database data.
    /// </summary>
    public interface IDbDataButtonViewItemPresenter : IDbDataStateViewItemPresenter
    {
    }
}
