/*
 * Maps whiteboard keys to containers. The first store under a key keeps that container object, and
 * each later store under the same key merges its values into it through UpdateContainer, so anyone
 * holding the stored container sees the updates.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class WhiteboardService : IWhiteboardService
    {
        private readonly IDictionary<IWhiteboardKey, IWhiteboardContainer> m_whiteboard = new Dictionary<IWhiteboardKey, IWhiteboardContainer>();

        #region IWhiteboardService Members

        void IWhiteboardService.StoreContainer(IWhiteboardKey key, IWhiteboardContainer container)
        {
            if (!m_whiteboard.ContainsKey(key))
            {
                m_whiteboard.Add(key, container);
            }
            else
            {
                m_whiteboard[key].UpdateContainer(container);
            }
        }

        IWhiteboardContainer IWhiteboardService.RetrieveContainer(IWhiteboardKey key)
        {
            // An unknown key throws KeyNotFoundException; call ContainsKey first when the key may
            // be absent.
            return m_whiteboard[key];
        }

        bool IWhiteboardService.ContainsKey(IWhiteboardKey key)
        {
            return m_whiteboard.ContainsKey(key);
        }

        #endregion
    }
}
