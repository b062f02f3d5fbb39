/*
 * Service that exposes the help resolver to callers.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IHelpResolverProviderService
    {
        IHelpResolver HelpResolver { get; }
    }
}
