/*
 * Empty abstract base joining ClientUnitSupportProviderDescriptor with
 * IDirectorSupportProviderDescriptor.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    public abstract class DirectorSupportProviderDescriptor : ClientUnitSupportProviderDescriptor, IDirectorSupportProviderDescriptor
    {
    }
}
