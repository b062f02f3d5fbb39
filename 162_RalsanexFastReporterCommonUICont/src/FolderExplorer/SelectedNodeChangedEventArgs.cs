using System;

namespace Ralsanex.FastReporter.Common.UI.Controls.FolderExplorer
{
    /// <summary>
    /// The node the folder explorer selected: its path and whether it is a file.
    /// </summary>
    public class SelectedNodeChangedEventArgs : EventArgs
    {
        public SelectedNodeChangedEventArgs(string selectedNodePath, bool isFileNodeSelected)
        {
            this.SelectedNodePath = selectedNodePath;
            this.IsFileNodeSelected = isFileNodeSelected;
        }

        public string SelectedNodePath { get; }

        public bool IsFileNodeSelected { get; }
    }

    /// <summary>
    /// Uses the standard sender-plus-arguments signature of Windows Forms events.
    /// </summary>
    public delegate void SelectedNodeChangedEventHandler(object sender, SelectedNodeChangedEventArgs e);

}
