/*
 * Runs the Bellcore file export action that the MeasureModel service supplies. When the model
 * returns no action, the command does nothing.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    public class ShowExportDialogActions : Action
    {
        private IWorkContext m_workContext;

        public ShowExportDialogActions(IWorkContext workContext)
        {
            m_workContext = workContext;
        }

        public override void Execute()
        {
            // The model is asked twice: once to check that the action exists and once to run it.
            if (m_workContext.Services.GetService<MeasureModel>().GetExportBellcoreFileAction() != null)
            {
                m_workContext.Services.GetService<MeasureModel>().GetExportBellcoreFileAction().Execute();
            }
        }
    }
}
