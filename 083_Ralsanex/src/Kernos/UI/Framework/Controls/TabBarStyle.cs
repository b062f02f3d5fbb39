namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// How a tab workspace draws its tab bar.
    /// </summary>
    public enum TabBarStyle
    {
        Normal,
        OneNote,
        // The styles the protocol application's layouts name.
        Button,
        Microsoft,
        DevExpressXpo,
        NormalTabBar = Normal,
        // The styles the OTDR bidirectional analyser's (042) work zones name.
        FlatButtons = Button, Framed = Normal, Office2003 = Microsoft,
        // The styles the OLM application (064) names: plain, horizontal and pie tabs are drawn as the normal ones, sloped as OneNote's.
        Plain = Normal, Horizontal = Normal, Pie = Normal, Sloped = OneNote,
        // The Catalog's topic tabs (138): text tabs.
        Text = DevExpressXpo + 1
    }
}
