/*
 * Holds the sidebar placement values, in pixels, that SideBarSharedUIItem applies: the height, the
 * top position, and a margin used on both the left and right sides.
 */
#region Using Directives

using Ralsanex.Kernos.Framework.Core;

#endregion

namespace Ralsanex.Protocol.Application.UI
{
    public class SideBarItemConfiguration : ISharedUIItemConfiguration
    {
        public int Height
        {
            get;
            set;
        }

        public int TopPosition
        {
            get;
            set;
        }

        public int Margin
        {
            get;
            set;
        }
    }
}
