namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// Names under which Usb reads the Win32 access, share, creation and USB IOCTL codes that
    /// SafeNativeMethods declares.
    /// </summary>
    internal static class NativeConstants
    {
        internal const int GenericRead = SafeNativeMethods.GENERIC_READ;
        internal const int GenericWrite = SafeNativeMethods.GENERIC_WRITE;
        internal const int FileShareRead = SafeNativeMethods.FILE_SHARE_READ;
        internal const int FileShareWrite = SafeNativeMethods.FILE_SHARE_WRITE;
        internal const int OpenExisting = SafeNativeMethods.OPEN_EXISTING;

        internal const int GetHCDDriverKeyName = SafeNativeMethods.IOCTL_GET_HCD_DRIVERKEY_NAME;
        internal const int GetRootHubName = SafeNativeMethods.IOCTL_USB_GET_ROOT_HUB_NAME;
        internal const int RootHubInfo = SafeNativeMethods.IOCTL_USB_GET_NODE_INFORMATION;
        internal const int GetNodeConnectionInformation = SafeNativeMethods.IOCTL_USB_GET_NODE_CONNECTION_INFORMATION;
        internal const int GetNodeConnectionInfoEx = SafeNativeMethods.IOCTL_USB_GET_NODE_CONNECTION_INFORMATION_EX;
        internal const int GetExternalHubName = SafeNativeMethods.IOCTL_USB_GET_NODE_CONNECTION_NAME;
        internal const int GetNodeConnectionDriverKeyName = SafeNativeMethods.IOCTL_USB_GET_NODE_CONNECTION_DRIVERKEY_NAME;
    }
}
