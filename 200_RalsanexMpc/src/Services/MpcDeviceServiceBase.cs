/*
 * Base for MPC device services: it keeps the session given at construction and provides an empty,
 * overridable Dispose for IDeviceService.
 */
using Ralsanex.Mpc.Devices;
using Ralsanex.Opm.Services;

namespace Ralsanex.Mpc.Services
{
    internal abstract class MpcDeviceServiceBase : IDeviceService
    {
        protected MpcDeviceServiceBase(IMpcSession session)
        {
            Session = session;
        }

        protected IMpcSession Session { get; }

        public virtual void Dispose()
        {
        }
    }
}
