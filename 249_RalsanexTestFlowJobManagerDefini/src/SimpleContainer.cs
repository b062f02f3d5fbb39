/*
 * Type-keyed registry holding one instance per type T. Register adds or replaces an entry,
 * UnRegister removes it, and Resolve returns the result of the stored instance's ICopy<T>.Copy, or
 * default(T) when nothing is registered. One lock guards the dictionary, so calls from several
 * threads run one at a time.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal class SimpleContainer : IContainer
    {

        public SimpleContainer()
        {
            m_simpleContainer = new Dictionary<Type, object>();
        }

        public void Register<T>(T implementation) where T : ICopy<T>
        {
            lock (m_lockObject)
            {
                // Registering the same type again replaces the earlier instance without raising an
                // error.
                if (!m_simpleContainer.ContainsKey(typeof(T)))
                    m_simpleContainer.Add(typeof(T), implementation);
                else
                    m_simpleContainer[typeof(T)] = implementation;
            }
        }

        public void UnRegister<T>()
        {
            lock (m_lockObject)
            {
                if (m_simpleContainer.ContainsKey(typeof(T)))
                    m_simpleContainer.Remove(typeof(T));
            }
        }

        public T Resolve<T>() where T : ICopy<T>
        {
            lock (m_lockObject)
            {
                //Continue working even when some one is trying to add  REgister item to container hence called copy
                if (m_simpleContainer.ContainsKey(typeof(T)))
                    return ((ICopy<T>)m_simpleContainer[typeof(T)]).Copy();
            }
            // Reached only when typeof(T) has no entry; for reference types this is null.
            return default(T);
        }

        private readonly Dictionary<Type, object> m_simpleContainer;
        private readonly object m_lockObject = new object();

    }


}
