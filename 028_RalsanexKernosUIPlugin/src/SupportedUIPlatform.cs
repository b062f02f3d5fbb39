namespace Ralsanex.Kernos.UI.Plugin
{
    /// <summary>
    /// UI platforms a plug-in can be initialized for.
    /// </summary>
    public enum SupportedUIPlatform
    {
        FTB1,
        FTB200V2,
        FTB200V1,
        // The UI kinds the OLM application (064) hands the power meter plug-in, and the platforms the plug-in (051)
        // lays its views out for; Windows Forms is its default desktop layout, WebForms its small-screen
        // (StealthBomber) layout.
        WindowsForms,
        WebForms,
        Compact,
        UltraCompact
    }
}
