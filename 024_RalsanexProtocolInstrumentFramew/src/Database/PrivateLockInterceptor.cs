using System.Threading;
using Castle.DynamicProxy;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// This is an interceptor that will wrap each call into a lock to some private/unknown amongst 
    /// callers object. this will serialize data base access from database entities
    /// </summary>
    public class PrivateLockInterceptor : StandardInterceptor 
    {
        private readonly object m_lock = new object();

        /// <summary>
        /// One lock per interceptor instance makes calls through proxies that share this
        /// interceptor run one at a time. The lock is released even if the call throws.
        /// </summary>
        protected override void PerformProceed(IInvocation invocation)
        {
            Monitor.Enter(m_lock);

            try
            {
                base.PerformProceed(invocation);
            }
            finally
            {
                Monitor.Exit(m_lock);
            }
        }
    }
}
