/*
 * Creates the IServices registry for a given work context.
 */
namespace Ralsanex.Kernos.Framework.Core
{
    public interface IServicesFactory
    {
        IServices CreateServices(IWorkContext workContext);
    }
}
