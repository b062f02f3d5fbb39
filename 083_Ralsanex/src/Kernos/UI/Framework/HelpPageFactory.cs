using System.Globalization;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Creates help pages on the help file of the work context's help resolver.
    /// </summary>
    public class HelpPageFactory : IHelpPageFactory
    {
        private readonly IWorkContext m_workContext;

        public HelpPageFactory(IWorkContext workContext)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
        }

        public IHelpPage CreateHelpPage(int topicID)
        {
            return CreateHelpPage(topicID.ToString(CultureInfo.InvariantCulture));
        }

        public IHelpPage CreateHelpPage(string topicID)
        {
            IHelpResolver resolver = m_workContext.Services.GetService<IHelpResolverProviderService>(ApplicationServices.HelpResolverProviderService).HelpResolver;
            return new HelpPage(resolver, topicID);
        }
    }
}
