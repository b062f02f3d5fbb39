/*
 * Runs the plain save action supplied by the MeasureModel service. If the model gives no action,
 * executing this command has no effect.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using static Ralsanex.Otdr.Trace;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    public class ShowSaveFileDialogActions : Action
    {
        private IWorkContext m_workContext;
        public ShowSaveFileDialogActions(IWorkContext workContext)
        {
            m_workContext = workContext;
        }

        public override void Execute()
        {
			// Only a non-null action is executed.
			if (m_workContext.Services.GetService<MeasureModel>().GetSaveFileAction() != null)
			{
                m_workContext.Services.GetService<MeasureModel>().GetSaveFileAction().Execute();
			}
        }
    }
}
