namespace Ralsanex.Opm.Devices.Connection
{
    public class SessionManager : ISessionManager
    {
        private readonly object _lock = new object();

        public IDeviceSession CurrentSession { get; private set; }

        public void Open(IDeviceSession session)
        {
            lock (_lock)
                CurrentSession = session;
        }

        /// <summary>
        /// Returns the session that was current, or null.
        /// </summary>
        public IDeviceSession Close()
        {
            lock (_lock)
            {
                var session = CurrentSession;
                CurrentSession = null;
                return session;
            }
        }
    }
}
