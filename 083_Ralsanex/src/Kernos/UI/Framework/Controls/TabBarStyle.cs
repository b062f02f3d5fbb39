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
        // The Catalog's topic tabs (138): text tabs.
        Text = DevExpressXpo + 1
    }
}
