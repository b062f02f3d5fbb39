namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// The row counts the element dialogs give their grids (BaseGrid.SetData's minimum rows): the fields of an element
    /// to be added or changed.
    /// </summary>
    internal enum GroupView : byte
    {
        ToBeEditedFields = 6
    }
}
