namespace Ralsanex.FastReporter.Common.UI.Controls.Forms
{
    /// <summary>
    /// SourceLocation is 0, so an unset value saves to the source location.
    /// </summary>
    public enum SaveLocation
    {
        SourceLocation, 
        NewLocation,
        // The FIP plug-in (158): each report beside its test file.
        Tree = SourceLocation
    }
}
