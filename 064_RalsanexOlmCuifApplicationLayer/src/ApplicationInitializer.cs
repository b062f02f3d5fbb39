/*
 * Configures the host-supplied main window when the framework loads this extension, and leaves the
 * rest of startup to the window's own events. Load stores the work context first, then
 * initializeApplication registers the application info service, styles and sizes the form by
 * screen and platform, sizes the status strip to match, and wires the information button. When the
 * form loads, the trial mode service is registered, and any failure closes the splash screen and
 * goes to ShowException. ShowException either exits on known hardware errors or shows the standard
 * exception dialog.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Trial;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;


using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Olm.SignalProcessing;
using SupportedPlatform = Ralsanex.Olm.Cuif.ApplicationLayer.SupportedUIPlatform;
using InvalidModuleTypeException = Ralsanex.Otdr.Instrument.InvalidModuleTypeException;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Class ApplicationInitializer.
    /// </summary>
    public class ApplicationInitializer : ApplicationExtension
    {
        /// <summary>
        /// The second application id.
        /// </summary>
        private const string APPLICATION_EXTENSION_ID = "OlmBasic";

        #region Constants (3)

        /// <summary>
        /// Client width used on every platform other than FTB1, which gets the 800-pixel width
        /// below.
        /// </summary>
        private const int MAIN_FORM_FTB200V2_CLIENT_WIDTH = 640;
        private const int MAIN_FORM_CLIENT_WIDTH = 800;
        /// <summary>
        /// Shared height for both layouts, and together with the 800 width the threshold for
        /// treating the primary screen as too small for a window frame.
        /// </summary>
        private const int MAIN_FORM_CLIENT_HEIGHT = 480;

        #endregion

        #region Fields (2)

        /// <summary>
        /// Set by Load before any other method runs, since every service lookup in this class goes
        /// through it.
        /// </summary>
        private IWorkContext workContext;
        /// <summary>
        /// Main window obtained from the main form service; event handlers are attached to it and
        /// ShowException uses it as the dialog owner.
        /// </summary>
        private Form mainForm;

        #endregion

        #region Methods (7)

        /// <summary>
        /// Initialize application
        /// </summary>
        private void initializeApplication()
        {
            // Need to prepare them before using them
            OlmStorage.PrepareXmlSerializer();

            ApplicationInfoServices appInfoService = new ApplicationInfoServices();
            // Registered before the form is styled because setStatusBarWidth, called later in this
            // method, reads the platform from this service.
            workContext.Services.RegisterService(appInfoService, typeof(ApplicationInfoServices), OlmApplicationServices.ApplicationInfoService);

            mainForm = workContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService)
                .GetMainForm();

            mainForm.Text = Properties.Resources.APPLICATION_TITLE;
            
            mainForm.Icon = Properties.Resources.ICO_OLM_ONLINE;
            mainForm.StartPosition = FormStartPosition.CenterScreen;

            // Subscribed before the form is shown, so the splash screen closes as soon as the main
            // window first appears.
            mainForm.Shown += new EventHandler(mainForm_Shown);

            Rectangle bounds = Screen.PrimaryScreen.Bounds;

            // Either dimension at or below 800x480 counts as a small screen: an 800x480 display
            // gets a borderless form with no window buttons, while 1024x768 gets a fixed dialog
            // frame with buttons.
            if (bounds.Width <= MAIN_FORM_CLIENT_WIDTH || bounds.Height <= MAIN_FORM_CLIENT_HEIGHT)
            {
                mainForm.FormBorderStyle = FormBorderStyle.None;
                mainForm.ControlBox = false;
                mainForm.MinimizeBox = false;
                mainForm.MaximizeBox = false;
            }
            else
            {
                mainForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                mainForm.ControlBox = true;
                mainForm.MinimizeBox = true;
                mainForm.MaximizeBox = true;
            }

            mainForm.BackColor = Color.FromArgb(16, 55, 124);
            mainForm.WindowState = FormWindowState.Normal;
            // FTB1 gets an 800x480 client area; any other platform value gets 640x480.
            if (appInfoService.CurrentSupportedPlatform == SupportedPlatform.FTB1)
            {
                mainForm.ClientSize = new Size(MAIN_FORM_CLIENT_WIDTH, MAIN_FORM_CLIENT_HEIGHT);
            }
            else
            {
                mainForm.ClientSize = new Size(MAIN_FORM_FTB200V2_CLIENT_WIDTH , MAIN_FORM_CLIENT_HEIGHT);
            }

            // Only hooks Load and FormClosing, so registering the base services waits until the
            // form loads rather than happening here.
            registerMainFormServices(mainForm);

            // Must follow the registration of the application info service above, since it reads
            // the platform from that service.
            setStatusBarWidth();

            IApplicationButtonsService appBtnSvc = workContext.Services.GetService<IApplicationButtonsService>();
            // The information button opens the About page through this action, which is built with
            // the shared work context.
            appBtnSvc.InformationButtonAction = new AboutPageAction(workContext);
        }


        private void mainForm_Shown(object sender, EventArgs e)
        {
            workContext.Services.GetService<SplashScreenController>().CloseSplashScreen();
        }


        /// <summary>
        /// Registers the main form services.
        /// </summary>
        /// <param name="form">The form.</param>
        private void registerMainFormServices(Form form)
        {
            if (form != null)
            {
                mainForm.Load += new EventHandler(mainForm_Load);
                mainForm.FormClosing += new FormClosingEventHandler(mainForm_FormClosing);
            }
        }

        void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void registerBaseServices()
        {
            TrialModeService trialSvc = new TrialModeService(workContext);
            workContext.Services.RegisterService(trialSvc, typeof(ITrialModeService), OlmApplicationServices.TrialModeService);

            UIManager uiManager = new UIManager(workContext);
        }

        private void setStatusBarWidth()
        {
            IStatusStripService statusSvc = workContext.Services.GetService<IStatusStripService>(ApplicationServices.StatusStripService);
            ApplicationInfoServices infoSvc = workContext.Services.GetService<ApplicationInfoServices>();

            if(infoSvc.CurrentSupportedPlatform == SupportedPlatform.FTB1)
            {
                // The two strip widths differ by 160 pixels, the same gap as between the 800 and
                // 640 client widths, so the strip tracks the form width; the height stays 22.
                statusSvc.MainFormStatusStrip.Size = new Size(673, 22);
            }
            else
            {
                statusSvc.MainFormStatusStrip.Size = new Size(513, 22);
            }
        }

        private void mainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Errors thrown while registering services are caught here, so they are reported
                // over the form instead of escaping the Load event.
                registerBaseServices();
            }
            catch (Exception ex)
            {
                // Closed first so the splash screen does not stay on top of the error message.
                workContext.Services.GetService<SplashScreenController>().CloseSplashScreen();

                ShowException(mainForm, ex);
            }
        }

        private static void ShowException(Form owner, Exception ex)
        {
            // Get owner's name
            string name;
            // The owner's title becomes the message box caption; a null owner gives an empty
            // caption.
            if (owner != null)
            {
                name = owner.Text;
            }
            else
            {
                name = String.Empty;
            }
            // Errors raised through reflection arrive wrapped, and unwrapping them lets the type
            // checks below see the real cause.
            TargetInvocationException tie = ex as TargetInvocationException;
            if (tie != null)
            {
                ex = tie.InnerException;
            }

            // Are these exceptions ?
            if (
                ex is NotEnoughPowerException ||
                ex is AddressAlreadyReservedException ||
                ex is ModuleNotPresentException ||
                ex is NotConnectedException ||
                ex is InvalidModuleTypeException
                )
            {
                // These five hardware and connection errors end the application once the user
                // closes the message; no retry is offered.
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(ex.Message, name);
                Application.Exit();
                return;
            }

            // Create the dialog and use its built-in ShowDialog method to display it.
            using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(ex))
            {
                IWin32Window ownerWindow = owner;
                DialogResult result = dialog.ShowDialog(ownerWindow);
                // Abort quits the application; any other result leaves it running with the main
                // form.
                if (result == DialogResult.Abort)
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Runs when framework calls Load
        /// </summary>
        /// <param name="workContext">The work context.</param>
        public override void Load(IWorkContext workContext)
        {
            // Stored before initializeApplication because every step there reads services from
            // this context.
            this.workContext = workContext;
            this.initializeApplication();
        }

        public override ApplicationExtensionID ID
        {
            // A new ID is built on each read, always from the fixed OlmBasic string.
            get { return new ApplicationExtensionID(APPLICATION_EXTENSION_ID); }
        }

        #endregion
    }
}
