/*
 * Immutable pair of parameterless callbacks supplied at construction and exposed read-only. The
 * constructor's parameter names tie the first to before initialization and the second to after
 * uninitialization. Null is accepted for either one.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using System;

    public class PrePostSteps
    {
        public Action PreExecutionHandler
        {
            get { return m_preExecutionHandler; }
        }

        public Action PostExecutionHandler
        {
            get { return m_postExecutionHandler; }
        }

        public PrePostSteps(Action onPreInitializeHandler, Action onPostUninitializeHandler)
        {
            m_preExecutionHandler = onPreInitializeHandler;
            m_postExecutionHandler = onPostUninitializeHandler;
        }

        private readonly Action m_preExecutionHandler;
        private readonly Action m_postExecutionHandler;
    }
}
