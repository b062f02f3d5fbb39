using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Castle.DynamicProxy;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Interceptor for setter methods used to indicate SOR is modified.
    /// </summary>
    public class InstrumentModifierInterceptor : StandardInterceptor
    {
        private readonly IWorkContext m_workContext;

        /// <summary>
        /// Constructor.
        /// </summary>
        public InstrumentModifierInterceptor(IWorkContext workContext)
        {
            m_workContext = workContext;
        }

        /// <summary>
        /// Overriding Castle PerformProceed function to call IsModified for every 
        /// call that was made to any setters. Excluding IsActivated calls.
        /// </summary>
        protected override void PerformProceed(IInvocation invocation)
        {
            // The call goes through first, so a call that throws never marks the session as
            // modified.
            base.PerformProceed(invocation);

            // Every call except the IsActivated accessors marks the session as modified, including
            // getters; that way activation toggled by the provider does not count as a change.
            if (!invocation.Method.Name.StartsWith("set_IsActivated") &&
                !invocation.Method.Name.StartsWith("get_IsActivated"))
                m_workContext.Services.GetService<IPeriodicSaveService>().IsModified();
        }
    }
}
