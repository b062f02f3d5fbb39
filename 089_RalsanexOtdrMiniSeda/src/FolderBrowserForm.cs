using System;
using System.Windows.Forms;

namespace Ralsanex.Otdr.MiniSeda
{
    /// <summary>
    /// The folder picker of the application setup's testing panel (the data path). It shows the
    /// system's folder browser and hands back the folder chosen.
    /// </summary>
    public class FolderBrowserForm : IDisposable
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public bool ShowNewFolderButton
        {
            get { return dialog.ShowNewFolderButton; }
            set { dialog.ShowNewFolderButton = value; }
        }

        public string SelectedPath
        {
            get { return dialog.SelectedPath; }
        }

        public DialogResult ShowDialog()
        {
            return dialog.ShowDialog();
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
