/*
 * Design-time file picker that lets the base editor set up its dialog first, then overrides the
 * extension, filters and title so compiled HTML help files are offered.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.UI.Controls.Win
{
    public class ChmFileNameEditor: FileNameEditor
    {
	    protected override void InitializeDialog(OpenFileDialog openFileDialog)
        {
            base.InitializeDialog(openFileDialog);
            openFileDialog.DefaultExt = "chm";
            openFileDialog.Filter = "HTMLHelp Files (*.chm)|*.chm|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 0;
            openFileDialog.Title = "Select the Compiled HTML Help (chm) file.";
	    }
    }
}
