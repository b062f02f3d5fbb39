using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Catalog.Cuif
{
    /// <summary>
    /// Provides a class to handle the use of accelerators.
    /// </summary>
    internal class AcceleratorsService : IAcceleratorsService
    {
        #region Fields
        /// <summary>
        /// Multikeys delay.
        /// </summary>
        private static readonly TimeSpan KeySequenceDelay = new TimeSpan(0, 0, 0, 1, 500);

        private readonly CuifApplication cuifApplication;
        private readonly KeysConverter keyConverter = new KeysConverter();

        #endregion
        #region Constructors

        /// <summary>
        /// Construye el servicio.
        /// </summary>
        /// <param name="cuifApplication">
        /// Aplicación que utiliza el servicio.
        /// </param>
        public AcceleratorsService(CuifApplication cuifApplication)
        {
            this.cuifApplication = cuifApplication;

            // Add default main window accelerator handling
            IMainWindowService mainWindowService = Context.Get<IMainWindowService>();
            // Requires IMainWindowService to be registered before this service is constructed.
            mainWindowService.KeyUp += OnWindowKeyUp;
            mainWindowService.KeyDown += OnWindowKeyDown;
            mainWindowService.HotKeyPressed += OnHotKeyPressed;
        }

        #endregion
        #region IAcceleratorsService Members

        /// <summary>
        /// Creates a new accelerator instance.
        /// </summary>
        /// <param name="id">Accelerator id.</param>
        /// <param name="descr">Accelerator key table key.</param>
        /// <param name="runAsync">Indicates whether the accelerator must be fired asynchronously.</param>
        /// <param name="mainWindowOnly">Indica si el acelerador se considera válido
        /// sólo en el ámbito de la ventana principal (cuando ésta es modal, el
        /// acelerador se considera inválido).</param>
        /// <returns>A new accelerator instance.</returns>
        public IAccelerator CreateAccelerator(
            string id,
            string descr,
            bool runAsync,
            bool mainWindowOnly)
        {
            return new Accelerator(id, descr, runAsync, mainWindowOnly);
        }

        /// <summary>
        /// Añade un acelerador nuevo.
        /// </summary>
        /// <param name="accelerator">
        /// Acelerador a añadir.
        /// </param>
        public void AddAccelerator(IAccelerator accelerator)
        {
            // Only Accelerator instances are accepted; other IAccelerator implementations fail the
            // cast.
            AcceleratorsData.Get().Add((Accelerator) accelerator);

            if (AcceleratorAdded != null)
            {
                AcceleratorAdded(accelerator);
            }
        }

        /// <summary>
        /// Elimina un acelerador.
        /// </summary>
        /// <param name="id">
        /// Identificador del acelerador.
        /// </param>
        public void RemoveAccelerator(string id)
        {
            IAccelerator accelerator = GetAccelerator(id);
            if (accelerator != null)
            {
                AcceleratorsData.Get().Remove((Accelerator) accelerator);

                if (AcceleratorRemoved != null)
                {
                    AcceleratorRemoved(accelerator);
                }
            }
        }

        /// <summary>
        /// Obtiene un acelerador.
        /// </summary>
        /// <param name="id">
        /// Id del acelerador.
        /// </param>
        /// <returns>
        /// El acelerador.
        /// </returns>
        public IAccelerator GetAccelerator(string id)
        {
            return AcceleratorsData.Get().GetAcceleratorById(id);
        }

        /// <summary>
        /// Obtiene un array de todos los aceleradores registrados.
        /// </summary>
        /// <returns>
        /// Array de los aceleradores registrados.
        /// </returns>
        public IAccelerator[] GetAccelerators()
        {
            return AcceleratorsData.Get().GetAccelerators();
        }

        /// <summary>
        /// Enlaza los comandos de aceleradores con una ventana cliente de la aplicación.
        /// </summary>
        /// <param name="acceleratorWindow">
        /// Ventana cliente que contiene aceleradores que debe enlazar el servicio.
        /// </param>
        public void AttachAcceleratorsWindow(IAcceleratorsWindow acceleratorWindow)
        {
            AcceleratorsData acceleratorsData = AcceleratorsData.Get();
            // A window is attached once; repeated calls would otherwise subscribe the handlers
            // twice.
            if (!acceleratorsData.AcceleratorsWindows.Contains(acceleratorWindow))
            {
                acceleratorsData.AcceleratorsWindows.Add(acceleratorWindow);
                acceleratorWindow.KeyUp += OnWindowKeyUp;
                acceleratorWindow.HotKeyPressed += OnHotKeyPressed;
            }
        }

        /// <summary>
        /// Desenlaza los comandos de aceleradores con una ventana cliente de la
        /// aplicación que los contenía enlazados.
        /// </summary>
        /// <param name="acceleratorWindow">
        /// Ventana cliente que se eliminará del conjunto de las que enlazan acelerandores.
        /// </param>
        public void DetachAcceleratorsWindow(IAcceleratorsWindow acceleratorWindow)
        {
            AcceleratorsData acceleratorsData = AcceleratorsData.Get();
            // Handlers are removed only if the window was attached.
            if (acceleratorsData.AcceleratorsWindows.Remove(acceleratorWindow))
            {
                acceleratorWindow.KeyUp -= OnWindowKeyUp;
                acceleratorWindow.HotKeyPressed -= OnHotKeyPressed;
            }
        }

        #endregion

        #region IAcceleratorsService Events

        /// <summary>
        /// Event fired when an accelerator is added
        /// </summary>
        public event Action<IAccelerator> AcceleratorAdded;

        /// <summary>
        /// Event fired when an accelerator is removed
        /// </summary>
        public event Action<IAccelerator> AcceleratorRemoved;

        #endregion

        #region Methods

        /// <summary>
        /// Handles the underlying window key down event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void OnWindowKeyDown(object sender, EventArgs e)
        {
            KeyEventArgs keyEventArgs = (KeyEventArgs) e;

            // Only unmodified single keys are handled on key down; modifier combinations go
            // through the key sequence logic on key up.
            if (keyEventArgs.KeyCode != Keys.ControlKey &&
                keyEventArgs.KeyCode != Keys.Alt &&
                keyEventArgs.KeyCode != Keys.ShiftKey &&
                !keyEventArgs.Alt &&
                !keyEventArgs.Control &&
                !keyEventArgs.Shift)
            {
                AcceleratorsData data = AcceleratorsData.Get();
                Accelerator scacc = data.GetAcceleratorByKeyCode(keyEventArgs.KeyCode);
                if (scacc != null && scacc.Enabled)
                {
                    scacc.FireExecute(keyEventArgs.KeyCode.ToString());
                    // Firing a single-key accelerator discards any partial sequence.
                    data.Keys.Length = 0;
                }
            }
        }

        /// <summary>
        /// Handles the underlying window key up event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        internal void OnWindowKeyUp(object sender, EventArgs e)
        {
            KeyEventArgs keyEventArgs = (KeyEventArgs) e;

            // Only non-modifier keys pressed with at least one modifier take part in sequences.
            if (keyEventArgs.KeyCode != Keys.ControlKey &&
                keyEventArgs.KeyCode != Keys.Menu &&
                keyEventArgs.KeyCode != Keys.ShiftKey &&
                (keyEventArgs.Alt || keyEventArgs.Control || keyEventArgs.Shift))
            {
                AcceleratorsData data = AcceleratorsData.Get();

                DateTime keyPressTime = DateTime.Now;
                if (keyPressTime.Subtract(data.LastKeyPressTime) > KeySequenceDelay)
                {
                    data.Keys.Length = 0;
                }

                // Store global values
                data.LastKeyPressTime = keyPressTime;

                // Append pressed key
                data.Keys.Append(keyConverter.ConvertToInvariantString(keyEventArgs.KeyCode));

                // Matching starts once three or more characters are buffered; key names can be
                // longer than one character, so this counts characters, not keys.
                if (data.Keys.Length >= 3)
                {
                    // If we have enough keys to trigger an action keycode then check it out
                    string keysData = data.Keys.ToString().ToUpperInvariant();
                    Accelerator scacc = data.GetAcceleratorByKeySequence(
                        keysData,
                        keyEventArgs.Alt,
                        keyEventArgs.Control,
                        keyEventArgs.Shift,
                        false);
                    if (scacc != null)
                    {
                        // The buffer is cleared before firing so the handler starts from an empty
                        // sequence.
                        data.Keys.Length = 0;
                        scacc.FireExecute(keysData);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the underlying window hot key pressed event.
        /// </summary>
        /// <param name="hotKeyId">Identifier of the pressed hot key.</param>
        private void OnHotKeyPressed(int hotKeyId)
        {
            AcceleratorsData data = AcceleratorsData.Get();
            Accelerator accelerator = data.GetAcceleratorByHotKey(hotKeyId);
            if (accelerator != null && accelerator.Enabled)
            {
                Form mainForm = cuifApplication.MainForm;
                // Accelerators limited to the main window are ignored while a modal dialog is open
                // over it.
                if (!accelerator.MainWindowOnly || !ModalDialogUtil.IsModalDialogOpened(mainForm))
                {
                    accelerator.FireExecute(data.GetHotKey(hotKeyId).BoundKeys);
                }
            }
        }
        #endregion
    }
}
