namespace Ralsanex.Kernos.UI.WinForms
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.AppModel;

    /// <summary>
    /// A class to display sliding windows notifications to a control or window.
    /// </summary>
    public class ToastManager : XForm
    {
        /// <summary>
        /// Maximum message count.
        /// </summary>
        private const int maximumMessage = 3;

        /// <summary>
        /// Duration of display of toast message
        /// </summary>
        private int timer;

        /// <summary>
        /// Slide transition height
        /// </summary>
        private int transitionY;

        /// <summary>
        /// Toast message width
        /// </summary>
        private readonly int messageWidth = DpiHelper.ScaleX(340);

        /// <summary>
        /// RefreshRequired flag
        /// </summary>
        private bool refreshRequired;

        /// <summary>
        /// List of currently displayed activeform object
        /// </summary>
        private List<ToastMessenger> activeForm = new List<ToastMessenger>();

        /// <summary>
        /// List of currently displayed messages
        /// </summary>
        private List<string> messagelist = new List<string>();

        /// <summary>
        /// Initializes a new instance of ToastManager
        /// </summary>
        public ToastManager()
        {
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.Manual;
            // The form is placed by LoadControls on the owner's coordinates, and automatic scaling
            // is turned off because widths are already DPI-scaled.
            this.ScaleForm = false;
            FormManager.Add(this);
        }

        /// <summary>
        /// Releases unmanaged resources and optionally
        /// releases managed resources
        /// </summary>
        /// <param name="disposing">
        /// Specifies whether managed resources should be disposed
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This needs Owner to be set; a manager disposed before AddToast was ever called
                // has no owner here.
                this.Owner.Activated -= this.Owner_Activated;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the Toastmanager control
        /// </summary>
        /// <param name="msg">
        /// Toast message
        /// </param>
        /// <param name="notificationKind">
        /// Notification kind: Error, Information, Warning, etc.,.
        /// </param>
        /// <param name="owner">
        /// Owner control whose bottom right, the message will be displayed.
        /// </param>
        public void AddToast(string msg, NotificationKind notificationKind, Form owner)
        {
            if (this.Owner != null)
            {
                this.Owner.Activated -= this.Owner_Activated;
                this.Owner.Move -= this.Owner_Move;
            }

            this.Owner = owner;
            // The handlers are removed before they are added, so calling AddToast many times
            // leaves only one subscription on the owner.
            this.Owner.Activated -= this.Owner_Activated;
            this.Owner.Activated += this.Owner_Activated;
            this.Owner.Move -= this.Owner_Move;
            this.Owner.Move += this.Owner_Move;
            ToastMessenger svrMsgControl = null;

            // Quick-search status toasts are never merged; for other kinds, a toast with the same
            // text is found here and closed once the new one has been added.
            if (notificationKind != NotificationKind.QuickSearchStatus)
            {
                foreach (ToastMessenger activeForm in this.activeForm)
                {
                    if (string.Compare(activeForm.Message, msg) == 0)
                    {
                        svrMsgControl = activeForm;
                        break;
                    }
                }
            }

            this.messagelist.Add(msg);

            // The check is against 3, the value of maximumMessage. When a fourth message arrives,
            // the oldest toast is closed first.
            if (this.messagelist.Count > 3)
            {
                if (this.activeForm[0] == svrMsgControl)
                {
                    svrMsgControl = null;
                }

                this.toastControl_ControlClosing(this.activeForm[0], System.EventArgs.Empty);
            }

            // Computing message display duration
            this.timer = (int)(msg.Length * .11 * 1000);
            // The time shown is 110 ms for each character, with at least 5 seconds; for example
            // 100 characters give 11000 ms.
            if (this.timer < 5000)
            {
                this.timer = 5000;
            }

            ToastMessenger toastControl = new ToastMessenger(
                msg,
                notificationKind,
                this.messagelist.Count,
                this.timer,
                this);

            // Only the first toast starts its timer. Toasts further down start theirs when they
            // become the first in the list.
            if (this.messagelist.Count == 1)
            {
                toastControl.StartTimer();
            }

            toastControl.TransitionRequired += this.toastControl_TransitionRequired;
            toastControl.ControlClosing += this.toastControl_ControlClosing;
            this.activeForm.Add(toastControl);

            if (svrMsgControl != null)
            {
                // The older toast with the same text is closed after the new one is added, so the
                // manager does not close with an empty list on the way.
                this.toastControl_ControlClosing(svrMsgControl, System.EventArgs.Empty);
            }

            this.LoadControls();
        }

        /// <summary>
        /// Removes old toasts
        /// </summary>
        public void RemoveDiscardableToast()
        {
            for (int formCount = 0; formCount < this.activeForm.Count; formCount++)
            {
                NotificationKind notificationKind = this.activeForm[formCount].NotificationKind;

                if (notificationKind == NotificationKind.DatabaseNotifier || notificationKind == NotificationKind.AttributeNameStatus)
                {
                    this.toastControl_ControlClosing(this.activeForm[formCount], System.EventArgs.Empty);
                    // The index is moved back after a removal so the item that shifted into this
                    // place is still checked.
                    formCount--;
                }
            }
        }

        /// <summary>
        /// Founds out the notification and form dimension
        /// </summary>
        public void LoadControls()
        {
            int topOfControl = 0;
            Control owner = this.Owner;
            if (owner != null)
            {
                int xBounds = owner.Width;
                int yBounds = owner.Height;
                // The owner's outer size minus its client size is split into side borders and a
                // title height, so the toasts sit just under the title bar.
                int margin = (xBounds - owner.ClientSize.Width) / 2;
                int windowBorder = yBounds - owner.ClientSize.Height - (2 * margin);
                int formHeight = 0;
                foreach (ToastMessenger toastMessage in this.activeForm)
                {
                    formHeight = formHeight + toastMessage.Height;
                }

                // The form's right edge is 128 scaled units in from the owner's client right edge.
                int formMarginFromOwner = DpiHelper.ScaleX(128);
                this.Bounds = new Rectangle(
                    owner.Location.X + margin + owner.ClientSize.Width - this.messageWidth - formMarginFromOwner,
                    owner.Location.Y + windowBorder + margin,
                    this.messageWidth,
                    formHeight);

                foreach (ToastMessenger control in this.activeForm)
                {
                    Control toastControl = control;
                    if (toastControl != null)
                    {
                        this.Controls.Add(toastControl);
                        toastControl.Width = this.Width;
                        toastControl.Top = topOfControl;
                        // Each toast overlaps the one above it by 1 pixel, so the borders next to
                        // each other join into a single line.
                        topOfControl = topOfControl + control.Height - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the message display height
        /// </summary>
        /// <param name="sender">
        /// Sender parameter
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void toastControl_TransitionRequired(object sender, System.EventArgs e)
        {
            for (int formCount = 0; formCount < this.activeForm.Count; formCount++)
            {
                // Once the slide has moved more than the first toast's height, that toast is
                // removed, the next one starts its timer, and the slide counter goes back to zero.
                if (this.transitionY + 5 > this.activeForm[0].Height)
                {
                    this.activeForm[0].ReleaseTimer();
                    this.Controls.Remove(this.activeForm[0]);
                    this.messagelist.Remove(this.activeForm[0].Message);
                    this.activeForm[0].Dispose();
                    this.activeForm.Remove(this.activeForm[0]);
                    if (NativeMethods.IsVisibleToTheUser(this))
                    {
                        this.LoadControls();
                    }
                    else
                    {
                        // When the form cannot be seen, the relayout waits until the owner is next
                        // activated.
                        this.refreshRequired = true;
                    }

                    if (this.activeForm.Count > 0)
                    {
                        this.activeForm[0].StartTimer();
                    }
                    else
                    {
                        this.Close();
                    }

                    this.transitionY = 0;
                    break;
                }

                if (NativeMethods.IsVisibleToTheUser(this))
                {
                    this.SuspendLayout();
                    // The shared offset goes up by 5 for every toast in one pass, so each toast
                    // moves further than the one above it.
                    this.activeForm[formCount].SetLayout(this.transitionY += 5, formCount + 1);
                    if (this.transitionY != 1)
                    {
                        this.Size = new System.Drawing.Size(this.Width, this.Height - 5);
                    }

                    this.ResumeLayout();
                }
                else
                {
                    // When the form is hidden, the offset is jumped to the full height so the next
                    // tick removes the first toast straight away.
                    this.transitionY = this.activeForm[0].Height;
                }
            }
        }

        /// <summary>
        /// Refreshes the Toastmanager on owner activation
        /// </summary>
        /// <param name="sender">
        /// Sender parameter
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void Owner_Activated(object sender, System.EventArgs e)
        {
            if (this.refreshRequired)
            {
                this.LoadControls();
            }

            this.refreshRequired = false;
        }

        /// <summary>
        /// Once the Toast manager is shown, it loads the controls
        /// </summary>
        /// <param name="e">
        /// Event arguments
        /// </param>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            this.LoadControls();
        }

        /// <summary>
        /// Once the message is clicked, it removes the message from Toastmanager
        /// </summary>
        /// <param name="sender">
        /// Sender parameter
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        protected void toastControl_ControlClosing(object sender, System.EventArgs e)
        {
            // The timer is released before removal so a closed toast cannot raise any more events.
            ToastMessenger toastcontrol = (ToastMessenger)sender;
            toastcontrol.ReleaseTimer();
            // Messages are removed by their text, so if the list holds two copies of the same
            // text, the first copy is the one removed.
            this.messagelist.Remove(toastcontrol.Message);
            this.activeForm.Remove(toastcontrol);
            this.Controls.Remove(toastcontrol);
            toastcontrol.Dispose();
            // Only the new first toast has its timer started.
            for (int formCount = 0; formCount < this.activeForm.Count; formCount++)
            {
                if (formCount == 0)
                {
                    this.activeForm[0].StartTimer();
                }
            }

            this.LoadControls();

            if (this.activeForm.Count == 0)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Loads the controls at movement of owner window
        /// </summary>
        /// <param name="sender">
        /// Sender parameter
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        protected void Owner_Move(object sender, System.EventArgs e)
        {
            this.LoadControls();
        }

        /// <summary>
        /// Once the Toast manager is closed, it removes the event hook to the owner
        /// </summary>
        /// <param name="e">
        /// Event arguments
        /// </param>   
        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Owner must not be null here; closing before any AddToast call would fail on this
            // line.
            this.Owner.Activated -= this.Owner_Activated;
            this.Owner.Move -= this.Owner_Move;
            FormManager.Remove(this);
        }

        /// <summary>
        /// Initialize the Toast manager window and default properties
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = FormBorderStyle.None;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Name = "ToastManager";
            this.ResumeLayout(false);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.TopLevel = true;
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
        }
    }
}
