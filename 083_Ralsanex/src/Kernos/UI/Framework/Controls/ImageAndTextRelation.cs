namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// Where a tool bar item's text stands against its image.
    /// </summary>
    public enum ImageAndTextRelation
    {
        Overlay,
        ImageAboveText,
        ImageBeforeText
    }
}
