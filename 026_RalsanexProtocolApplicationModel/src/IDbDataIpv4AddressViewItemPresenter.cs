namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Text presenter of an IPv4 address.
    /// </summary>
    public interface IDbDataIpv4AddressViewItemPresenter : IDbDataValueTextViewItemPresenter
    {
    }
}
