/*
 * Answers main form requests by asking the root work context's services for an IMainFormService
 * and returning that service's form, resolved anew on every call.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    public class MainFormProvider : IMainFormService
    {
        private readonly IWorkContext m_workContext;

        public MainFormProvider(IWorkContext rootWorkContext)
        {
            m_workContext = rootWorkContext;
        }

        public Form GetMainForm()
        {
            return m_workContext.Services.GetService<IMainFormService>().GetMainForm();
        }
    }
}
