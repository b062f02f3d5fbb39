namespace USBDataMover.Service
{
    /// <summary>
    /// Platforms whose screen the application lays itself out for (ApplicationInfoServices picks
    /// one from the primary screen width).
    /// </summary>
    internal enum SupportedUIPlatform
    {
        FTBCobra,
        FTB200V2,
        FTB500
    }
}
