namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of a MAC address.
    /// </summary>
    public interface IDbDataMacAddressViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
