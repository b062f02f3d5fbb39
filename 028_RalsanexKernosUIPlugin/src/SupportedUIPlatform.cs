namespace Ralsanex.Kernos.UI.Plugin
{
    /// <summary>
    /// UI platforms a plug-in can be initialized for.
    /// </summary>
    public enum SupportedUIPlatform
    {
        FTB1,
        FTB200V2,
        FTB200V1
    }
}
