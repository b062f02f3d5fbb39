namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using System.IO;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;

    /// <summary>
    /// Help builder manager which handles the help topics storage.
    /// </summary>
    internal sealed class HelpBuilderManager : IHelpBuilderService
    {
        /// <summary>
        /// Workcontext
        /// </summary>
        private const string WORK_CONTEXT = "workContext";

        /// <summary>
        /// Work context
        /// </summary>
        private readonly IWorkContext workContext;

        /// <summary>
        /// holds whether the help is activated or not
        /// </summary>
        private bool isHelpActivated;

        /// <summary>
        /// Gets a value indicating whether this instance is help activated.
        /// </summary>
        public bool IsHelpActivated
        {
            get
            {
                return this.isHelpActivated;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpBuilderManager"/> class.
        /// </summary>
        /// <param name="workContext">WorkContext.</param>
        internal HelpBuilderManager(IWorkContext workContext)
        {
            Guard.ThrowIfParamNull(workContext, WORK_CONTEXT);

            this.workContext = workContext;

            this.setHelpActivated();
        }

        /// <summary>
        /// Sets help activated bool.
        /// </summary>
        private void setHelpActivated()
        {
            // Without the settings service, help stays off rather than failing the constructor.
            if (!this.workContext.Services.IsRegistered<IApplicationSettingsManager>(ApplicationServices.ApplicationSettingsManager))
            {
                isHelpActivated = false;
                return;
            }

            // Help counts as active only if the configured help file exists when the object is
            // built; it is not checked again later.
            this.isHelpActivated = File.Exists(this.workContext.Services.GetService<IApplicationSettingsManager>().Settings.HelpFile);
        }

        /// <summary>
        /// Registers the view for help.
        /// </summary>
        /// <param name="view"> Registers the view which needs to be registered.</param>
        /// <param name="topicId">To which topic help id the view needs to be registered.</param>
        public void RegisterViewForHelp(ViewID view, int topicId)
        {
            // Each call creates a new help page for the topic and registers it against the view
            // through the registration service.
            IHelpService helpService = this.workContext.Services.GetService<IHelpService>(ApplicationServices.HelpService);
            IHelpPage helpPage = helpService.GetHelpPageFactory().CreateHelpPage(topicId);

            IHelpRegistrationService helpRegisterService =
                    this.workContext.Services.GetService<IHelpRegistrationService>(ApplicationServices.HelpRegistrationService);

            helpRegisterService.Register(view, helpPage);
        }

        /// <summary>
        /// Shows the help.
        /// </summary>
        /// <param name="view">Specific viewid for which help page should be shown.</param>
        public void ShowHelp(ViewID view)
        {
            IHelpActivationService helpActivationService = this.workContext.Services.
                                                                    GetService<IHelpActivationService>(ApplicationServices.HelpActivationService);

            helpActivationService.ShowHelpPage(view);
        }

        /// <summary>
        /// Unregister the specified view.
        /// </summary>
        /// <param name="view">Specific view which needs to be unregistered.</param>
        public void UnregisterViewForHelp(ViewID view)
        {
            IHelpRegistrationService helpRegisterService =
                                this.workContext.Services.GetService<IHelpRegistrationService>(ApplicationServices.HelpRegistrationService);

            helpRegisterService.Unregister(view);
        }
    }
}
