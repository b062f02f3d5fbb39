/*
 * Keeps one value of type T per integer instance number, lets callers set, read and count them,
 * and merges another container's entries into this one. Incoming values win when both containers
 * share an instance number.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;


namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class WhiteboardContainer<T> : IWhiteboardContainer<T>
    {
        private readonly IDictionary<int, T> m_container = new Dictionary<int, T>();


        #region IWhiteboardContainer Members

        /// <summary>
        /// Inserts or overwrites, so a repeated instance number replaces its earlier value.
        /// </summary>
        public void SetContainedDataForInstance(int instanceNumber, T containedData)
        {
            if (m_container.ContainsKey(instanceNumber))
            {
                m_container[instanceNumber] = containedData;
            }
            else
            {
                m_container.Add(instanceNumber, containedData);
            }
        }

        /// <summary>
        /// An instance number that was never set throws KeyNotFoundException from the dictionary
        /// indexer.
        /// </summary>
        public T RetrieveContainedDataForInstance(int instanceNumber)
        {
            return m_container[instanceNumber];
        }

        public int GetNumberOfInstance()
        {
            return m_container.Count;
        }

        /// <summary>
        /// The argument must be a WhiteboardContainer&lt;T&gt; or the cast throws. Entries that
        /// exist only here are kept; for example, {1:a, 2:b} merged with {2:c, 3:d} becomes {1:a,
        /// 2:c, 3:d}.
        /// </summary>
        public void UpdateContainer(IWhiteboardContainer container)
        {
            if (container == this) return;

            foreach (var kvp in ((WhiteboardContainer<T>)container).m_container)
            {
                if (m_container.ContainsKey(kvp.Key))
                {
                    m_container[kvp.Key] = kvp.Value;
                }
                else
                {
                    m_container.Add(kvp);
                }
            }
        }
        #endregion
    }
}
