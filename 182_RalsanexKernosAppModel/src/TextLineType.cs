namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Status of a line of text; it picks the colour the line is drawn in.
    /// </summary>
    public enum TextLineType
    {
        Normal,
        Pass,
        Warning,
        Fail
    }
}
