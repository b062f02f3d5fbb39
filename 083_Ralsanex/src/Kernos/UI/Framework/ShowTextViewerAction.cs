using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Shows a text file (plain or RTF) under a title, in a dialog.
    /// </summary>
    public class ShowTextViewerAction : Ralsanex.Kernos.Framework.Core.Action
    {
        private readonly string m_filename;
        private readonly string m_title;

        public ShowTextViewerAction(string filename, string title)
        {
            Guard.ThrowIfParamNull(filename, "filename");
            m_filename = filename;
            m_title = title;
        }

        public override void Execute()
        {
            using (TextViewer viewer = new TextViewer())
            {
                viewer.Title = m_title;
                viewer.Filename = m_filename;
                viewer.ShowDialog();
            }
        }
    }
}
