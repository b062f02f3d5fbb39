using Castle.DynamicProxy;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Wraps each call in the instrument's API mutex, so calls from the clients and the
    /// instrument's own deliveries reach the database one at a time.
    /// </summary>
    public class ApiLockInterceptor : StandardInterceptor
    {
        private readonly IOperationSynchronizationHelper m_operationSynchronizationHelper;

        public ApiLockInterceptor(IOperationSynchronizationHelper operationSynchronizationHelper)
        {
            m_operationSynchronizationHelper = operationSynchronizationHelper;
        }

        protected override void PerformProceed(IInvocation invocation)
        {
            using (new MutexHelper(m_operationSynchronizationHelper.ApiMutex))
            {
                base.PerformProceed(invocation);
            }
        }
    }
}
