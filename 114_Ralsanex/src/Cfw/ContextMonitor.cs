using Ralsanex.Cfw.Core;

namespace Ralsanex.Cfw
{
    /// <summary>
    /// Contract for synchronized resources for multi-threaded purposes.
    /// </summary>
    public sealed class ContextMonitor
    {
        #region Private fields

        /// <summary>
        /// The default wait is 5000 ms; LockTimeout is passed directly to Monitor.TryEnter, so -1
        /// waits forever.
        /// </summary>
        private int lockTimeout = 5000;
        private IContext monitorOwner;
        private object monitor = new object();
        #endregion

        #region Properties

        /// <summary>
        /// Lock timeout.
        /// </summary>
        public int LockTimeout
        {
            get { return lockTimeout; }
            set { lockTimeout = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Tries to acquire the monitor.
        /// </summary>
        /// <param name="context">Context instance that wants the monitor.</param>
        /// <returns>true if the monitor has been acquired. false otherwise.</returns>
        public bool TryEnter(IContext context)
        {
            // A context whose ancestor already holds the monitor would block on its own chain, so
            // this throws instead of waiting.
            if (CheckDeadlock(context))
                throw new CfwException(context, Ralsanex.Cfw.Properties.Resources.PossibleDeadLock);

            // The monitor is taken before recording the owner; only the holder of the monitor
            // writes the owner field.
            if (System.Threading.Monitor.TryEnter(monitor, LockTimeout))
            {
                lock (this)
                {
                    monitorOwner = context;
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Releases the monitor.
        /// </summary>
        /// <param name="context">Context instance that wants the monitor.</param>
        public void Exit(IContext context)
        {
            lock (this)
            {
                // Only the recorded owner releases the monitor; calls from any other context are
                // silently ignored.
                if (monitorOwner == context)
                {
                    System.Threading.Monitor.Exit(monitor);
                    monitorOwner = null;
                }
            }
        }

        /// <summary>
        /// Need to restore monitor when turning back a previous state, when the monitor has been acquired by
        /// an ancestor.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <returns>true if we should, false otherwise.</returns>
        public bool OwnMonitor(IContext context)
        {
            lock (this)
            {
                // True when an ancestor of the context holds the monitor, meaning the caller runs
                // inside that hold.
                if (monitorOwner != null && context.HasAncestor(monitorOwner))
                    return true;
                else
                    return false;
            }

        }
        #endregion

        #region Private methods
        private bool CheckDeadlock(IContext context)
        {
            lock (this)
            {
                if (monitorOwner != null && context.HasAncestor(monitorOwner))
                    return true;

                return false;
            }
        }
        #endregion
    }
}
