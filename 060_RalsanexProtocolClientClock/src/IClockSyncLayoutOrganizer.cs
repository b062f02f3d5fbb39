/*
 * Layout organizer for the clock sync page that can also be activated and initialized, and that
 * holds the interface tab workspace ID and the page index.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IClockSyncLayoutOrganizer: ILayoutOrganizer, IActivable, IInitializable
    {
        ViewID InterfaceTabWorkspaceID { get; set; }
        int ClockSyncPageIndex { get; set; }
    }
}
