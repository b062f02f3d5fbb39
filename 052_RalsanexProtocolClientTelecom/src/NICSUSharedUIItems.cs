using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Telecom
{
    /*
    * Type: FixedType
    * Kind: Class
    * Version: 0.1
    * Responsibility: Contains general static properties where a client unit can provide its shared items.
    */
    public static class NICSUSharedUIItems
    {
        /*
        * Property: LoopbackToolBarItem
        * Version: 0.1
        * Purpose: Provides a view ID used to get the shared tool bar Loopback item.
        */
        public static ViewID LoopbackToolBarItem
        {
            get
            {
                // The ViewID is created on the first read and reused afterwards, so every caller
                // normally receives the same instance for the shared loopback toolbar item.
                if (m_loopbacktoolBarItems == null)
                {
                    m_loopbacktoolBarItems = new ViewID(typeof(ToolBarItemSharedUIItem), new ViewContext("LoopbackToolBarItemViewID"));
                }
                return m_loopbacktoolBarItems;            
            }
        }

        private static ViewID m_loopbacktoolBarItems = null; 
    }
}
