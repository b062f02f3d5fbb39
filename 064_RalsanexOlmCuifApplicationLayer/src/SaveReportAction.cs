/*
 * Runs the save-report action that the MeasureModel service supplies, if it supplies one. When the
 * model returns no action, the command does nothing.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    public class SaveReportAction : Action
    {
        private IWorkContext m_workContext;
        public SaveReportAction(IWorkContext workContext)
        {
            m_workContext = workContext;
        }
        public override void Execute()
        {
			// A null action means no report save is on offer, so the command is skipped.
			if (m_workContext.Services.GetService<MeasureModel>().GetSaveReportAction() != null)
			{
                m_workContext.Services.GetService<MeasureModel>().GetSaveReportAction().Execute();
			}
        }

    }
}
