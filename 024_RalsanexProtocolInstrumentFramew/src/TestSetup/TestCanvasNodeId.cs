using System;
using System.Text;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// Base class for an ITestCanvasNodeId implementation.
    /// Provides basic IEquatable<T> and == functionality to derrived classes.
    /// </summary>
    public abstract class TestCanvasNodeId : ITestCanvasNodeId
    {
        /// <summary>
        /// Derived classes compare their own values; Equals has already ruled out null and a
        /// different base type.
        /// </summary>
        protected abstract bool ValueEquals(TestCanvasNodeId other);

        public override bool Equals(object obj)
        {
            var id = obj as TestCanvasNodeId;
            return (id != null) && ValueEquals(id);
        }

        /// <summary>
        /// Every id hashes to the same value, so hash-based collections keyed by ids fall back to
        /// Equals and grow linear; this is what keeps hashing consistent with value equality.
        /// </summary>
        public override int GetHashCode()
        {
            // Had to do this due to CA2218.
            return 1;
        }

        /// <summary>
        /// Two nulls or the same instance are equal; exactly one null is unequal; otherwise value
        /// equality decides.
        /// </summary>
        public static bool operator ==(TestCanvasNodeId nodeId1, TestCanvasNodeId nodeId2)
        {
            if (Object.ReferenceEquals(nodeId1, nodeId2))
            {               
                return true;
            }
            
            if (Object.ReferenceEquals(nodeId1, null) || Object.ReferenceEquals(nodeId2, null))
            {                
                return false;
            }
            
            return nodeId1.Equals(nodeId2);
        }

        public static bool operator !=(TestCanvasNodeId nodeId1, TestCanvasNodeId nodeId2)
        {
            return !(nodeId1 == nodeId2);
        }

        // Outside world should not instantiate; derrived classes only.
        protected TestCanvasNodeId()
        {}

        public abstract void DumpToString(StringBuilder outputStringBuilder);
    }
}
