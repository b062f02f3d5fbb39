namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Hadrware Platforms supported by the application
    /// </summary>
    public enum SupportedUIPlatform
    {
        /// <summary>
        /// FTB1 platform
        /// </summary>
        FTB1 = 0,

        /// <summary>
        /// FTB200V2 platform
        /// </summary>
        FTB200V2 = 1
    }
}
