namespace ProductRegistrationApplication
{
    /// <summary>
    /// The device the application runs on, from the exit code of DetectPlatform.exe.
    /// </summary>
    internal enum DeviceType
    {
        DeviceUnknown,
        DevicePc,
        DeviceFtb400,
        DeviceIqs500,
        DeviceIqs600,
        DeviceFtb500,
        DeviceFtb200V2,
        DeviceFtb1
    }
}
