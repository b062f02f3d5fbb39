namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
    
    /// <summary>
    /// Keymanager which handles the instrument function key like ^-ALT-SHIFT-CTRL
    /// </summary>
    public class KeyManager : IKeyManagerService
    {
        /// <summary>
        /// Work Context
        /// </summary>
        private IWorkContext workContext;

        /// <summary>
        /// Main form
        /// </summary>
        private Form mainForm;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyManager"/> class.
        /// </summary>
        /// <param name="workContext">Work context.</param>
        public KeyManager(IWorkContext workContext)
        {
            this.workContext = workContext;
            // The main form is fetched once here, so the main form service must be registered
            // before this object is built.
            this.mainForm = workContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();
        }

        /// <summary>
        /// Invokes  the uimanager to start and stop the measurement.
        /// </summary>
        private void startAndStopMeasurement()
        {
            workContext.Services.GetService<IUIManager>().StartStopMeasurement();
        }

        /// <summary>
        /// Register function key events.
        /// </summary>
        public void RegisterFunctionKeyEvents()
        {
            // KeyPreview lets the form see the key before the focused control does, so F21 works
            // whatever control has focus.
            this.mainForm.KeyPreview = true;
            // Calling this twice subscribes the handler twice, and a single press would then
            // toggle the measurement twice.
            this.mainForm.KeyDown += this.mainForm_KeyDown;
        }

        /// <summary>
        /// Mains the form_ key down.
        /// </summary>
        /// <param name="sender"> Sender refers the object which raised the event.</param>
        /// <param name="e"> Event arguments.</param>
        /// <remarks>FunctionKeyExtMessage friendly name for F21 key. F21 is for Start and Stop.</remarks>
        private void mainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // With any modifier held the key is left to other handlers; in that case F21 does not
            // start or stop a test.
            if (e.Shift || e.Alt || e.Control)
            {
                e.Handled = false;
                return;
            }

            if (e.KeyData == Keys.F21)
            {
                e.Handled = true;
                this.startAndStopMeasurement();
            }
            else
            {
                e.Handled = false;
            }
        }
    }
}
