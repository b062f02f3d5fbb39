/*
 * Picks and shows the modal trial-period window that matches a software product's last known trial
 * state, and keeps a "don't show the startup window" flag in the component's user settings.
 * ShowTrialWindow checks the state and hands off to one helper per window. Each helper builds a
 * fixed-size, centred, top-most ClientWindow carrying the product as its Tag, waits for it to
 * close, and turns the WindowResult into a bool. The activation, started and expired windows read
 * the flag before showing and write back the user's choice afterwards, but a mandatory trial
 * overrides the flag for activation and expiry.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Catalog.Cuif
{
    /// <summary>
    /// Implementación por defecto del proveedor de las ventanas de los periodos de
    /// evaluación de productos software.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class TrialWindowProvider : ITrialWindowProvider
    {
        /// <summary>
        /// Settings whose Bool table holds the "DontShowStartupTrialWindow" flag; its
        /// OwnerComponent is what gets saved when the flag changes.
        /// </summary>
        private readonly ComponentSettings settings;

        internal TrialWindowProvider(ComponentSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// Obtiene o establece si no debe mostrarse la ventana de inicio del periodo
        /// de evaluación.
        /// </summary>
        /// <value>
        /// Es <see langword="true"/> si no debe mostrarse la ventana.
        /// </value>
        public bool DontShowStartupTrialWindow
        {
            get
            {
                // A missing key is created as false on first read, so an unset flag means the
                // window is shown.
                if (!settings.Bool.Contains("DontShowStartupTrialWindow"))
                {
                    settings.Bool["DontShowStartupTrialWindow"] = false;
                }
                return settings.Bool["DontShowStartupTrialWindow"];
            }
            set
            {
                // Assigning the value already stored does nothing, so the write-back after every
                // window only persists the user settings when the choice actually changed.
                if (settings.Bool["DontShowStartupTrialWindow"] != value)
                {
                    settings.Bool["DontShowStartupTrialWindow"] = value;
                    ComponentSettingsFactory.SaveUserSettings(settings.OwnerComponent);
                }
            }
        }

        #region Implementation of ITrialWindowProvider

        /// <summary>
        /// Muestra la ventana de evaluación de productos software que corresponde al
        /// estado del periodo de evaluación.
        /// </summary>
        /// <param name="product">
        /// Producto software que se está evaluando.
        /// </param>
        /// <returns>
        /// Es <see langword="true"/> si la ventana era de aviso y el usuario la
        /// aceptó o si la ventana era de confirmación de autorización y el usuario
        /// ha verificado y aceptado los datos. En cualquier otro caso el valor
        /// devuelto es <see langword="false"/>.
        /// </returns>
        public bool ShowTrialWindow(SoftwareProduct product)
        {
            SoftwareTrialState state = product.Trial.LastKnownState;
            // The checks run in a fixed order and the first match wins: undefined or not started,
            // then started, then expired, then altered date.
            if (state.Undefined || state.NotStarted)
            {
                return ShowTrialActivationWindow(product);
            }
            if (state.Started)
            {
                return ShowTrialStartedWindow(product);
            }
            if (state.Expired)
            {
                return ShowTrialExpiredWindow(product);
            }
            // This line yields false either way: false when no altered-date flag is set, and false
            // after the altered-date window closes, since that helper always returns false.
            return state.AlteredSystemDateTime && ShowTrialAlteredDateWindow(product);
        }

        /// <summary>
        /// Muestra el aviso de que la ejecución de la aplicación no está autorizada.
        /// </summary>
        public void ShowTrialNotAvailable()
        {
            // Shows a single OK button whose text comes from the TrialBtnExit resource; nothing is
            // returned or stored.
            MessageBox.Show(
                Properties.Resources.AppExecutionUnauthorized,
                Properties.Resources.TrialPeriod,
                null,
                new MessageBoxOptions(WindowButtons.OK, WindowIcon.None, Properties.Resources.TrialBtnExit, null, null));
        }

        #endregion

        #region Implementation helpers

        /// <summary>
        /// Returns true without showing anything when the flag is set and the trial is not
        /// mandatory. Otherwise the result depends on the button the user picks.
        /// </summary>
        private bool ShowTrialActivationWindow(SoftwareProduct product)
        {
            SoftwareTrial trial = product.Trial;
            bool showWindow = !DontShowStartupTrialWindow;
            // A mandatory trial ignores the user's opt-out and also clears it. Example: flag true
            // and Mandatory true means the flag is set to false and saved, and the window is
            // shown.
            if (!showWindow && trial.Mandatory)
            {
                DontShowStartupTrialWindow = false;
                showWindow = true;
            }
            if (showWindow)
            {
                using (ClientWindow<TrialActivationControl> window = new ClientWindow<TrialActivationControl>("TrialActiv"))
                {
                    window.Options.Title = string.Empty;
                    window.Options.Icon = GetValidWindowIcon(product.Icon);
                    window.Options.Buttons = WindowButtons.None;
                    window.Options.Boxes = WindowBoxes.Message;
                    window.Options.TopMost = true;
                    window.Options.CanResize = false;
                    window.Options.AutoSize = false;
                    // With AutoSize and CanResize off these sizes are final; all trial windows
                    // share the 506 width and differ only in height.
                    window.Options.DefaultWidth = 506;
                    window.Options.DefaultHeight = 318;
                    window.Options.WindowStartupLocation = DynamicWindowStartupLocation.CenterScreen;
                    window.Options.SupportsAccelerators = false;
                    window.Options.SupportsVirtualKeyboard = false;
                    window.Options.Tag = product;
                    // Passing true waits for the window to close before the result is read.
                    WindowResult result = window.Open(true);
                    // The flag is replaced by the control's "don't display again" choice whatever
                    // button closed the window, so cancelling still records it.
                    DontShowStartupTrialWindow = window.TypedContent.DontDisplayMessageAgain;
                    // Yes chains to the start-note window, whose own result becomes this method's
                    // result; OK returns true; any other result falls through to false.
                    if (result == WindowResult.Yes)
                    {
                        return ShowTrialStartNoteWindow(product);
                    }
                    if (result == WindowResult.OK)
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Yes starts the trial through product.Trial.Start() and returns true. OK returns true
        /// without starting it. Any other result returns false.
        /// </summary>
        private bool ShowTrialStartNoteWindow(SoftwareProduct product)
        {
            using (ClientWindow<TrialStartNoteControl> window = new ClientWindow<TrialStartNoteControl>("TrialStartNote"))
            {
                window.Options.Title = string.Empty;
                window.Options.Icon = GetValidWindowIcon(product.Icon);
                window.Options.Buttons = WindowButtons.None;
                window.Options.Boxes = WindowBoxes.Message;
                window.Options.TopMost = true;
                window.Options.CanResize = false;
                window.Options.AutoSize = false;
                window.Options.DefaultWidth = 506;
                window.Options.DefaultHeight = 238;
                window.Options.WindowStartupLocation = DynamicWindowStartupLocation.CenterScreen;
                window.Options.SupportsAccelerators = false;
                window.Options.SupportsVirtualKeyboard = false;
                window.Options.Tag = product;
                WindowResult result = window.Open(true);
                if (result == WindowResult.Yes)
                {
                    product.Trial.Start();
                    return true;
                }
                if (result == WindowResult.OK)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike activation and expiry, there is no mandatory override here. When the flag is set
        /// the method returns true without showing anything, and only OK counts as acceptance.
        /// </summary>
        private bool ShowTrialStartedWindow(SoftwareProduct product)
        {
            if (!DontShowStartupTrialWindow)
            {
                using (ClientWindow<TrialRemainingControl> window = new ClientWindow<TrialRemainingControl>("TrialRemain"))
                {
                    window.Options.Title = string.Empty;
                    window.Options.Icon = GetValidWindowIcon(product.Icon);
                    window.Options.Buttons = WindowButtons.None;
                    window.Options.Boxes = WindowBoxes.Message;
                    window.Options.TopMost = true;
                    window.Options.CanResize = false;
                    window.Options.AutoSize = false;
                    window.Options.DefaultWidth = 506;
                    window.Options.DefaultHeight = 288;
                    window.Options.WindowStartupLocation = DynamicWindowStartupLocation.CenterScreen;
                    window.Options.SupportsAccelerators = false;
                    window.Options.SupportsVirtualKeyboard = false;
                    window.Options.Tag = product;
                    WindowResult result = window.Open(true);
                    DontShowStartupTrialWindow = window.TypedContent.DontDisplayMessageAgain;
                    if (result == WindowResult.OK)
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same shape as the activation window: the opt-out is skipped and cleared for a mandatory
        /// trial, a skipped window returns true, and only OK returns true after showing.
        /// </summary>
        private bool ShowTrialExpiredWindow(SoftwareProduct product)
        {
            bool showWindow = !DontShowStartupTrialWindow;
            var trial = product.Trial;
            if (!showWindow && trial.Mandatory)
            {
                DontShowStartupTrialWindow = false;
                showWindow = true;
            }
            if (showWindow)
            {
                using (ClientWindow<TrialExpiredControl> window = new ClientWindow<TrialExpiredControl>("TrialExpired"))
                {
                    window.Options.Title = string.Empty;
                    window.Options.Icon = GetValidWindowIcon(product.Icon);
                    window.Options.Buttons = WindowButtons.None;
                    window.Options.Boxes = WindowBoxes.Message;
                    window.Options.TopMost = true;
                    window.Options.CanResize = false;
                    window.Options.AutoSize = false;
                    window.Options.DefaultWidth = 506;
                    window.Options.DefaultHeight = 219;
                    window.Options.WindowStartupLocation = DynamicWindowStartupLocation.CenterScreen;
                    window.Options.SupportsAccelerators = false;
                    window.Options.SupportsVirtualKeyboard = false;
                    window.Options.Tag = product;
                    WindowResult result = window.Open(true);
                    DontShowStartupTrialWindow = window.TypedContent.DontDisplayMessageAgain;
                    if (result == WindowResult.OK)
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shown without consulting the flag. Its result is ignored, and false is always returned
        /// once it closes.
        /// </summary>
        private bool ShowTrialAlteredDateWindow(SoftwareProduct product)
        {
            using (var window = new ClientWindow<TrialDateChangedControl>("TrialAltered"))
            {
                window.Options.Title = string.Empty;
                window.Options.Icon = GetValidWindowIcon(product.Icon);
                window.Options.Buttons = WindowButtons.None;
                window.Options.Boxes = WindowBoxes.Message;
                window.Options.TopMost = true;
                window.Options.CanResize = false;
                window.Options.AutoSize = false;
                window.Options.DefaultWidth = 506;
                window.Options.DefaultHeight = 133;
                window.Options.WindowStartupLocation = DynamicWindowStartupLocation.CenterScreen;
                window.Options.SupportsAccelerators = false;
                window.Options.SupportsVirtualKeyboard = false;
                window.Options.Tag = product;
                window.Open(true);
            }
            return false;
        }

        /// <summary>
        /// Falls back to the Trial resource icon when the product's Icon is null or is not a
        /// System.Drawing.Icon.
        /// </summary>
        private static System.Drawing.Icon GetValidWindowIcon(object iconObject)
        {
            System.Drawing.Icon icon = iconObject as System.Drawing.Icon;
            return icon ?? Properties.Resources.Trial;
        }

        #endregion
    }
}
