using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// A value loaded by its loader on the first read of Value, then kept.
    /// </summary>
    public sealed class Lazy<T>
    {
        private readonly object m_lock = new object();
        private Func<T> m_loader;
        private T m_value;

        public Lazy(Func<T> loader)
        {
            m_loader = loader;
        }

        public T Value
        {
            get
            {
                lock (m_lock)
                {
                    if (m_loader != null)
                    {
                        m_value = m_loader();
                        m_loader = null;
                    }

                    return m_value;
                }
            }
        }
    }
}
