/*
 * Abstract base for per-node info objects. It carries a new flag that starts as true and can only
 * be cleared, plus a parent ID that can be set; cloning is left to subclasses.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public abstract class Info : IInfo
    {
        private bool m_isNew;
        private ITestCanvasNodeId m_parentId;

        protected abstract IInfo DoClone();
        
        protected Info()
        {
            m_isNew = true;
            m_parentId = null;
        }

        public IInfo Clone()
        {
            return DoClone();
        }

        public bool IsNew
        {
            get
            {
                return m_isNew;
            }
        }

        /// <summary>
        /// GetTmInfo clears this flag after its one-time refill of the node's tm info.
        /// </summary>
        public void ClearNewFlag()
        {
            m_isNew = false;
        }
        /// <summary>
        /// By default nothing is preserved: the out value is null and false is returned. Subclasses
        /// may override this.
        /// </summary>
        public virtual bool CanBePreserved(IInfo infoToPreserve, out IInfo infoPreserved)
        {
            infoPreserved = null;
            return false;
        }
        public ITestCanvasNodeId ParentId
        {
            get
            {
                return m_parentId;
            }
            set
            {
                m_parentId = value;
            }
        }
    }
}
