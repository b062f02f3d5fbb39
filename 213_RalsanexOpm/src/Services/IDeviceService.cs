using System;

namespace Ralsanex.Opm.Services
{
    /// <summary>
    /// A service of a device session; disposed with the session.
    /// </summary>
    public interface IDeviceService : IDisposable
    {
    }
}
