/*
 * Creates the internal GlobalServices registry for a work context, which must not be null.
 */
namespace Ralsanex.Kernos.Framework.Core
{
    public class ServicesFactory : IServicesFactory
    {
        #region IServicesFactory Members

        public IServices CreateServices(IWorkContext workContext)
        {
            return new GlobalServices(workContext);
        }

        #endregion // Members
    }
}
