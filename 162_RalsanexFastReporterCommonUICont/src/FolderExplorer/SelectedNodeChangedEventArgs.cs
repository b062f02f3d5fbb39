namespace Ralsanex.FastReporter.Common.UI.Controls.FolderExplorer
{

    /// <summary>
    /// Uses the standard sender-plus-arguments signature of Windows Forms events.
    /// </summary>
    public delegate void SelectedNodeChangedEventHandler(object sender, SelectedNodeChangedEventArgs e);

}
