namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// The edition control of an IPv6 address, whole or half: the one view the IPv6 presenter drives.
    /// </summary>
    public interface IIpv6EditionControl : IEditionControl
    {
    }
}
