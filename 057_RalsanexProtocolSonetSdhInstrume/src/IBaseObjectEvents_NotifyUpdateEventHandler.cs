namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IBaseObjectEvents_NotifyUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string updatedObjectXml);
}
