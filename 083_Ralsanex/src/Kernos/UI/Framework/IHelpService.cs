/*
 * Service returning the factory that builds help pages.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IHelpService
    {
        IHelpPageFactory GetHelpPageFactory();
    }
}
