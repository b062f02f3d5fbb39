/*
 * Shows a splash screen before the framework starts and registers its controller so that later
 * startup code can close it. Only the pre-framework hook does any work; the other three hooks are
 * empty. MainFormProvider gives the controller a main form by asking the work context's main form
 * service on each call, so the form is resolved when it is needed rather than at construction.
 */
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;


namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    public class ApplicationPreInitialization : IApplicationInitialization
    {

        #region Methods (4)

        // Public Methods (4) 

        public void OnPostApplicationExtensionsLoaded(IWorkContext workContext)
        {
        }

        public void OnPostFrameworkInitialization(IWorkContext workContext)
        {
        }

        public void OnPreApplicationExtensionsLoading(IWorkContext workContext)
        {
        }

        public void OnPreFrameworkInitalization(IWorkContext workContext)
        {
            SplashScreenController splashController = new SplashScreenController(new MainFormProvider(workContext), m_splashScreenForm);

            // Registered under the name SplashScreenController; ApplicationInitializer looks it up
            // by type to close the splash when the main form is shown or when loading fails.
            workContext.Services.RegisterService(splashController, typeof(SplashScreenController), "SplashScreenController");

            splashController.SetProductShortName(string.Empty);
            splashController.SetProductLongName(string.Empty);
            splashController.SetProductVersion(string.Empty);
            splashController.ShowSplashScreen();
        }

        #endregion Methods

        /// <summary>
        /// Created when this object is constructed, so the splash form already exists when
        /// OnPreFrameworkInitalization passes it to the controller.
        /// </summary>
        private OLMSplashScreenForm m_splashScreenForm = new OLMSplashScreenForm();
    }

    public class MainFormProvider : IMainFormService
    {
        #region Fields (1) 

        private readonly IWorkContext m_workContext;

        #endregion Fields 

        #region Constructors (1) 

        public MainFormProvider(IWorkContext rootWorkContext)
        {
            m_workContext = rootWorkContext;
        }

        #endregion Constructors 

        #region Interface IMainFormService (1) 

        public Form GetMainForm()
        {
            return m_workContext.Services.GetService<IMainFormService>().GetMainForm();
        }

        #endregion Interface IMainFormService 
    }
}
