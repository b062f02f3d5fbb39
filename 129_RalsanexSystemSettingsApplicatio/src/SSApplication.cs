/*
 * Hosts the system settings application. It supplies a localized help file path, registers the
 * main view and its manager when the form loads, and lets MainView listeners cancel closing.
 * ReloadForm closes the main form on its UI thread after raising a flag that GetReloadRequested
 * reads once and clears. The nested factory builds the main form from a platform id taken from
 * settings, and Platform maps each of its three accepted ids to a main form configuration.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Cfw;
using Ralsanex.Cfw.UI;
using Ralsanex.Kernos.CompilerServices;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Configuration;
using Ralsanex.SystemSettingsApplication.Managers;
using Ralsanex.SystemSettingsApplication.Properties;
using Ralsanex.SystemSettingsApplication.Views;

namespace Ralsanex.SystemSettingsApplication
{
    public class SSApplication : MainApplicationBase<SSApplication.SSApplicationFactory>
    {
        /// <summary>
        /// Help file name, joined to the executable's directory before localization.
        /// </summary>
        private const String FTB200v2HelpName = "MiniToolBox.chm";

        /// <summary>
        /// Set by ReloadForm and cleared by GetReloadRequested. It is static, so every instance
        /// shares it.
        /// </summary>
        private static Boolean reloadRequested;

        /// <summary>
        /// Only the help file is set on the returned info.
        /// </summary>
        private static ApplicationInfo ApplicInfo()
        {
            ApplicationInfo applicationInfo = new ApplicationInfo();
            String programPath = Path.GetDirectoryName(Application.ExecutablePath);

            String path;

            path = Path.Combine(programPath, FTB200v2HelpName);
            applicationInfo.HelpFile = GetLocalizedHelpPath(path);

            return applicationInfo;
        }

        /// <summary>
        /// Obtain the localized help file using the complete 
        /// path provided as parameter.
        /// The search order is locale -> language -> neutral
        /// </summary>
        /// <param name="helpFilename">
        /// The path of the help file to localize.
        /// </param>
        /// <returns>
        /// The localized help file path.
        /// </returns>
        private static String GetLocalizedHelpPath(string helpFilename)
        {
            // Null or empty input yields an empty string instead of an exception.
            if (String.IsNullOrEmpty(helpFilename))
            {
                return String.Empty;
            }

            // For example, with UI culture fr-CA and C:\App\MiniToolBox.chm, the folders tried are
            // C:\App\fr-CA, then C:\App\fr twice (as the parent and as the two-letter name), then
            // C:\App\fra, and finally C:\App itself.
            String directory = Path.GetDirectoryName(helpFilename);
            String filename = Path.GetFileName(helpFilename);

            // Locale search
            String locale = CultureInfo.CurrentUICulture.Name;
            String localeDir = Path.Combine(directory, locale);
            String localeHelp = Path.Combine(localeDir, filename);
            Boolean exists = File.Exists(localeHelp);

            // Language search
            if (!exists)
            {
                locale = CultureInfo.CurrentUICulture.Parent.Name;
                localeDir = Path.Combine(directory, locale);
                localeHelp = Path.Combine(localeDir, filename);
                exists = File.Exists(localeHelp);
            }

            // ISO2 search
            if (!exists)
            {
                locale = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                localeDir = Path.Combine(directory, locale);
                localeHelp = Path.Combine(localeDir, filename);
                exists = File.Exists(localeHelp);
            }

            // ISO3 search
            if (!exists)
            {
                locale = CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;
                localeDir = Path.Combine(directory, locale);
                localeHelp = Path.Combine(localeDir, filename);
                exists = File.Exists(localeHelp);
            }

            // Neutral search
            if (!exists)
            {
                // The neutral path is returned without checking that it exists.
                localeHelp = Path.Combine(directory, filename);
            }

            return localeHelp;
        }

        #region Constructors And Finalizers

        public SSApplication()
            : base(
                new SSContext(), 
                ApplicInfo(), 
                new SSApplicationInitializer(), 
                new SSApplicationFinalizer())
        {

        }

        #endregion

        #region Event Methods

        /// <summary>
        /// The sender must be the loading Form, because it is cast. The SSManager is keyed by the
        /// MainView name so that it pairs with that view, and index 0 selects the first page.
        /// </summary>
        internal void OnFormLoad(object sender, EventArgs e)
        {
            IContext context = this.WorkContext as IContext; // No end of disposal
            UIViewManagerRepository repository = UIViewManagerRepository.Register(context);
            repository.AddView(new MainView((Form)sender));
            repository.AddManager(new SSManager(context), "__Ralsanex.SystemSettingsApplication.MainView");
            
            WorkContext.Services.GetService<IPageFolderItemService>().SelectedIndex = 0;
        }

        /// <summary>
        /// MainView listeners decide whether to close: when FireApplicationClosing returns false,
        /// the close is cancelled. The main form is passed as the source.
        /// </summary>
        internal void OnFormClosing(Object sender, FormClosingEventArgs formClosingEventArgs)
        {
            IContext context = (this.WorkContext as IContext);
            MainView view = MainView.Get(context);
            IMainFormService mainFormService = this.WorkContext.Services.GetService<IMainFormService>();

            if (!view.FireApplicationClosing(null, context, mainFormService.GetMainForm()))
            {
                formClosingEventArgs.Cancel = true;
            }
        }

        #endregion

        /// <summary>
        /// Read and clear: after one ReloadForm call, the first call here returns true and the next
        /// returns false.
        /// </summary>
        internal static Boolean GetReloadRequested()
        {
            Boolean prev = reloadRequested;
            reloadRequested = false;
            return prev;
        }

        /// <summary>
        /// Hides the base ReloadForm. The flag is set first, so it is already true when the close
        /// is deferred. Off the UI thread, the method re-posts itself to the form with BeginInvoke
        /// and returns at once; on that thread it closes the main form.
        /// </summary>
        [SuppressMessageFxCop("Reliability", "CA2000", 
            MessageId = "Ralsanex.SystemSettingsApplication.SSApplication.SSApplicationFactory.CreateMainForm",
            Justification = Block.ContainsIDisposable + Block.ManagedBySomeoneElse)]
        internal new static void ReloadForm(IContext context)
        {
            // FXCOP CA2000: Fix available.
            //               Private nested class objects constructor can't be changed
            //               because it is part of internals of Platform Extensions.

            reloadRequested = true;
            Form form = ((IWorkContext)context).Services.GetService<IMainFormService>().GetMainForm();

            if (form.InvokeRequired)
            {
                form.BeginInvoke(new MethodInvoker( () => ReloadForm(context) ));
                return;
            }

            form.Close();
        }

        public class SSApplicationFactory : ApplicationFactory
        {
            /// <summary>
            /// A null or empty UserPlatform setting falls back to Platform. The Platform
            /// constructor throws ArgumentException for any value other than the three ids, so a
            /// bad setting stops form creation.
            /// </summary>
            public override Form CreateMainForm(IWorkContext workContext, IViewBuilder applicationWorkspaceBuilder)
            {
                String platform = Settings.Default.UserPlatform;
                if (String.IsNullOrEmpty(platform))
                {
                    platform = Settings.Default.Platform;
                }

                IMainFormConfiguration configuration = new Platform(platform).GetMainFormConfiguration();
                return new SSMainForm(workContext, applicationWorkspaceBuilder, configuration);
            }
        }
    }

    /// <summary>
    /// Accepts only the three ids below, compared exactly and case-sensitively, so "ftb500" is
    /// rejected. The id cannot change after construction.
    /// </summary>
    public sealed class Platform
    {
        public const String Ftb500 = "FTB500";
        public const String Ftb200 = "FTB200";
        public const String Axs300 = "AXS300";

        private String id;

        public Platform(String id)
        {
            if (id != Ftb500 && id != Ftb200 && id != Axs300)
            {
                throw new ArgumentException();
            }

            this.id = id;
        }

        /// <summary>
        /// Because the constructor admits only three ids, the default branch handles FTB500 alone.
        /// </summary>
        internal IMainFormConfiguration GetMainFormConfiguration()
        {
            IMainFormConfiguration result = null;

            switch (this.id)
            {
                case Axs300:
                    result = new Axs300MainFormConfiguration();
                    break;
                case Ftb200:
                    result = new TemporaryFtb200Config();
                    break;
                default:   // Ftb500
                    result = new Ftb500MainFormConfiguration();
                    break;
            }

            return result;
        }
    }

    /// <summary>
    /// Chosen by Platform for the FTB200 id. It sets a fixed 800 by 480 window in normal state,
    /// with the default title bar and a full status bar.
    /// </summary>
    public class TemporaryFtb200Config : MainFormConfiguration
    {
        public TemporaryFtb200Config()
        {
            this.Size                      = new Size(800, 480);
            this.InitialMainFormWindowState = FormWindowState.Normal;
            
            this.TitleBarStyle              = MainFormTitleBarStyle.Default;
            this.StatusBarStyle             = MainFormStatusBarStyle.Full;
        }
    }
    
}
