/*
 * Wraps one instance and counts outstanding acquisitions. Each Acquire increments the count and
 * returns the same instance as object, and each Release decrements it. IsAcquired is true while at
 * least one acquisition has no matching Release.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using System;
    using Ralsanex.Kernos.Framework.Core;

    internal sealed class Resource<T> : IResource
    {
        #region Construction
            public Resource(T resource)
            {
                Instance = resource;
            }
        #endregion

        #region Implementation of IResource
            public object Acquire()
            {
                m_acquiredCount++;
                return Instance;
            }

            public void Release()
            {
                // A Release with no matching Acquire throws instead of letting the count go
                // negative. For example, after two Acquires, two Releases bring the count to 0 and
                // a third one throws.
                Guard.ThrowIfTrue(m_acquiredCount == 0, new ApplicationException("This resource: " + typeof(T) + " is not acquired. It's already released or it was not acquired ?"));
                m_acquiredCount--;

            }

            public bool IsAcquired
            {
                get { return m_acquiredCount > 0; }
            }
        #endregion

        #region Private data
            private T Instance { get; set; }
            private int m_acquiredCount;
        #endregion
    }
}
