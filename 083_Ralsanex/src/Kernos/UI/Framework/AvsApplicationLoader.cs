using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The entry point of an application loaded in process.
    /// </summary>
    public delegate void ApplicationMainCallback(IWorkContext workContext, string[] args);

    /// <summary>
    /// Loads an application in process: finds its entry point, runs it with the application
    /// manager's work context, then raises InitializationCompleted.
    /// </summary>
    public abstract class AvsApplicationLoader : IAvsApplicationLoader
    {
        private IAvsApplicationManager m_applicationManager;

        public event EventHandler InitializationCompleted;

        public IAvsApplicationManager ApplicationManager
        {
            get { return m_applicationManager; }
            set { m_applicationManager = value; }
        }

        public void LoadApplication(string applicationPath, string[] args)
        {
            Guard.ThrowIfParamNull(applicationPath, "applicationPath");
            Guard.ThrowIfTrue(m_applicationManager == null, new InvalidOperationException("No application manager is set to load the application into."));
            ApplicationMainCallback main = GetApplicationMainCallback(applicationPath);
            main(m_applicationManager.WorkContext, args);
            EventHandler handler = InitializationCompleted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected abstract ApplicationMainCallback GetApplicationMainCallback(string appExecutablePath);
    }
}
