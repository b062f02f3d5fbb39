/*
 * Wraps a Queue<T> and raises Filled on the first enqueue. It raises Empty when a dequeue drains
 * the queue after EnqueueCompleted has been set.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public class NotifiableQueue<T>
    {
        readonly Queue<T> m_internalQueue;
        /// <summary>
        /// Once set, this flag is never cleared, so Filled fires at most once per instance even if
        /// the queue empties and refills.
        /// </summary>
        bool m_isFilled;
        bool m_enqueueCompleted;

        public event EventHandler<EventArgs> Empty;
        public event EventHandler<EventArgs> Filled;

        public NotifiableQueue()
        {
            m_internalQueue = new Queue<T>();
            m_enqueueCompleted = false;
        }

        public void Enqueue(T t)
        {
            m_internalQueue.Enqueue(t);

            if (!m_isFilled)
            {
                m_isFilled = true;
                if (null != Filled)
                {
                    Filled(this, new EventArgs());
                }
            }
        }

        public bool EnqueueCompleted
        {
            get { return m_enqueueCompleted; }
            set { m_enqueueCompleted = value; }
        }

        /// <summary>
        /// Queue&lt;T&gt;.Dequeue throws InvalidOperationException on an empty queue. Empty is
        /// raised only by the dequeue that leaves zero items while EnqueueCompleted is true.
        /// </summary>
        public T Dequeue()
        {
            T t = m_internalQueue.Dequeue();

            if (m_internalQueue.Count == 0 && m_enqueueCompleted && null != Empty)
            {
                Empty(this, new EventArgs());
            }
            return t;
        }

        public int Count
        {
            get { return m_internalQueue.Count; }
        }
    }
}
