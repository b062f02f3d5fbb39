/*
 * Sidebar item configuration with two switches. AlarmStatusEnabled is copied to the global status
 * indicator when the configuration is applied.
 */
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.UI
{
    public class GlobalStatusIndicatorItemConfiguration : SideBarItemConfiguration
    {
        public bool AlarmStatusEnabled
        {
            get;
            set;
        }

        public bool PassFailStatusEnabled
        {
            get;
            set;
        }
    }
}
