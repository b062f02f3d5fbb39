using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// An action that shows a registered view, wherever its workspace is, through the work
    /// context's view activation service (a zoom-in box's click).
    /// </summary>
    public class ShowViewAction : Ralsanex.Kernos.Framework.Core.Action
    {
        private readonly IWorkContext m_workContext;
        private readonly ViewID m_viewID;

        public ShowViewAction(IWorkContext workContext, ViewID viewID)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
            m_viewID = viewID;
        }

        public override void Execute()
        {
            m_workContext.Services.GetService<IViewActivationService>().LoadView(m_viewID);
        }
    }
}
