/*
 * Builds the main application from the injected work context, taking the client application info
 * and the main form configuration from its container at creation time.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Configuration;

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class MainApplicationFactory : IMainApplicationFactory
    {
        #region Accessing

        public MainApplicationFactory(IWorkContext workContext)
        {
            m_workContext = workContext;
        }

        #endregion

        #region IMainApplicationFactory Members

        IMainApplication IMainApplicationFactory.CreateMainApplication(IApplicationInitialization applicationInitalization, IApplicationTermination applicationTermination)
        {
            // The resolved application info is cast to the concrete ApplicationInfo type, so a
            // registration of any other type throws InvalidCastException here.
            return new MainApplication(m_workContext, (ApplicationInfo)m_workContext.Container().Resolve<IClientApplicationInfo>(), applicationInitalization, applicationTermination, m_workContext.Container().Resolve<IMainFormConfiguration>());
        }

        #endregion

        #region Operations

        #endregion

        #region Attributes

        private readonly IWorkContext m_workContext;

        #endregion
    }
}
