namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    ///     A operation ID is a unique identifier of a particular operation.
    /// </summary>
    internal sealed class OperationID : IModelOperationID
    {
        /// <summary>
        /// Ids come from one static counter shared by all instances, starting at 1; on wrap-around
        /// zero is skipped, so no id is ever 0. The counter is not guarded against concurrent
        /// construction.
        /// </summary>
        public OperationID()
        {
            m_opID = m_nextOperationID;
            m_nextOperationID ++;

            if (m_nextOperationID == 0)
            {
                m_nextOperationID = 1;
            }
        }

        internal uint OpID
        {
            get { return m_opID; }
        }

        private readonly uint m_opID;
        private static uint m_nextOperationID = 1;
    }
}
