/*
 * Blocks user input while the UI thread keeps pumping messages, until a matching unblock call
 * arrives. Callers take an id from GetNewId, then call BlockAndWait and Unblock in either order.
 * Each id moves from pending to blocked, or to unblocked if Unblock comes first, and is removed
 * when the pair completes. The message filter and hourglass are installed for the first active
 * block and removed when the last one ends.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Core
{
    internal sealed class UserInputBlocker : IUserInputBlocker
    {
        #region Operations

        public UserInputBlocker(IMessageFilter messageFilter)
        {
            // The dictionaries serve as sets, storing each id as both key and value.
            m_pendingBlockIdList = new Dictionary<int, int>();
            m_blockedIdList = new Dictionary<int, int>();
            m_unblockedIdList = new Dictionary<int, int>();
            m_messageFilter = messageFilter;
        }

        #endregion

        #region IUserInputBlocker Members

        public int GetNewId()
        {
            // Ids count up from 1, so the first two calls return 1 and 2. Each new id starts in
            // the pending set.
            int result = m_id++;
            m_pendingBlockIdList.Add(result, result);
            return result;
        }

        public void BlockAndWait(int id)
        {
            if (m_pendingBlockIdList.ContainsKey(id) == true)
            {
                if (m_blockedIdList.Count == 0 && !m_messageFilterRegistered)
                {
                    HourGlass.Enabled = true;
                    System.Windows.Forms.Application.AddMessageFilter(m_messageFilter);
                    m_messageFilterRegistered = true;
                }

                m_pendingBlockIdList.Remove(id);
                m_blockedIdList.Add(id, id);

                // Pumps pending messages so that their handlers can run and call Unblock for this
                // id, which ends the loop.
                while (m_blockedIdList.ContainsKey(id) == true)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(0);
                }

                if (m_blockedIdList.Count == 0 && m_messageFilterRegistered)
                {
                    System.Windows.Forms.Application.RemoveMessageFilter(m_messageFilter);
                    HourGlass.Enabled = false;
                    m_messageFilterRegistered = false;
                }
            }
            else if (m_unblockedIdList.ContainsKey(id) == true)
            {
                // Unblock already ran for this id, so there is nothing to wait for, and the id is
                // simply retired.
                m_unblockedIdList.Remove(id);
            }
            else
            {
                Guard.Throw(new ApplicationException("The ID used for BlockAndWait does not correspond to one previously obtained by GetNewId"));
            }
        }

        public void Unblock(int id)
        {
            if (m_pendingBlockIdList.ContainsKey(id) == true)
            {
                m_pendingBlockIdList.Remove(id);
                m_unblockedIdList.Add(id, id);
            }
            else if (m_blockedIdList.ContainsKey(id) == true)
            {
                m_blockedIdList.Remove(id);
            }
            else
            {
                Guard.Throw(new ApplicationException("The ID used for Unblock does not correspond to one previously obtained by GetNewId"));
            }
        }

        /// <summary>
        /// Ids in the unblocked set are not counted here, because their wait is already satisfied.
        /// </summary>
        public void WaitUntilFullyUnblocked()
        {
            while (m_pendingBlockIdList.Count > 0 || m_blockedIdList.Count > 0)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(0);
            }
        }

        #endregion

        #region Attributes

        private readonly Dictionary<int, int> m_pendingBlockIdList;
        private readonly Dictionary<int, int> m_blockedIdList;
        private readonly Dictionary<int, int> m_unblockedIdList;
        private readonly IMessageFilter m_messageFilter;
        private bool m_messageFilterRegistered;
        private int m_id = 1;

        #endregion
    }
}
