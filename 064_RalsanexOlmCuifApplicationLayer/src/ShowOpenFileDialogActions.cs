/*
 * Asks the FileManager service to open a file. If the work context returns no such service, the
 * command does nothing.
 */
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    public class ShowOpenFileDialogActions : Action
    {
        private IWorkContext m_workContext;

        public ShowOpenFileDialogActions(IWorkContext workContext)
        {
            m_workContext = workContext;
        }

        public override void Execute()
        {
            // A null result leaves the command without effect instead of throwing.
            FileManager fileManager = m_workContext.Services.GetService<FileManager>();
            if (fileManager != null)
                fileManager.OpenFile();
        }
    }
}
