namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.InteropServices;

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IBaseObjectEvents_Event
    {
        event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    }
}
