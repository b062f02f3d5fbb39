namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represents the callback method used to get the current selection index of data view.
    /// </summary>
    /// <returns>The current selection index of data view control.</returns>
    public delegate int GetSelectedIndexCallback();
}
