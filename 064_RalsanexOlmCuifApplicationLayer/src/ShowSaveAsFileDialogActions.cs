/*
 * Runs the save-as action supplied by the MeasureModel service. When the model has no such action,
 * the command does nothing.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using static Ralsanex.Otdr.Trace;
using Ralsanex.Otdr.Windows.Forms;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    public class ShowSaveAsFileDialogActions : Action
    {
        private IWorkContext m_workContext;

        public ShowSaveAsFileDialogActions(IWorkContext workContext)
        {
            m_workContext = workContext;
        }

        public override void Execute()
        {
			// The action is fetched again for the call, so the one that runs is whatever the model
			// returns at that moment.
			if (m_workContext.Services.GetService<MeasureModel>().GetSaveAsFileAction() != null)
			{
                m_workContext.Services.GetService<MeasureModel>().GetSaveAsFileAction().Execute();
			}
        }
    }
}
