namespace Ralsanex.Catalog.Cuif
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Sets the state of the Close entry of a form's system menu.
    /// </summary>
    public sealed class SystemMenuManager
    {
        private const int ScClose = 0xF060;
        private const int MfByCommand = 0x0;

        public enum MenuItemState
        {
            DefaultEnabled = 0x0,
            DisabledAndGreyed = 0x3,
        }

        private readonly Form form;
        private MenuItemState closeState = MenuItemState.DefaultEnabled;

        /// <param name="form">The form whose system menu is managed.</param>
        /// <param name="reapplyOnHandleCreated">Whether the state is applied again when the form's handle is re-created.</param>
        public SystemMenuManager(Form form, bool reapplyOnHandleCreated)
        {
            this.form = form;
            if (reapplyOnHandleCreated)
            {
                form.HandleCreated += (sender, e) => Apply();
            }
        }

        public MenuItemState CloseState
        {
            get { return closeState; }
            set
            {
                closeState = value;
                Apply();
            }
        }

        private void Apply()
        {
            if (form.IsHandleCreated)
            {
                EnableMenuItem(GetSystemMenu(form.Handle, false), ScClose, MfByCommand | (int)closeState);
            }
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern int EnableMenuItem(IntPtr hMenu, int uIDEnableItem, int uEnable);
    }
}
