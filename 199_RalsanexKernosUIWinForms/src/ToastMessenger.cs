/*
 * Shows one toast notification as a white bubble that holds a wrapped message, an optional icon
 * for its kind and a full-height exit button on the right. The constructor measures the text at
 * its final width, clamps the bubble height between the minimum and maximum, then calls SetLayout
 * to place the bubble in a stack by its position number. StartTimer starts a one-shot countdown.
 * When it fires, a 30 ms timer takes over and raises TransitionRequired on every tick until
 * ReleaseTimer is called. Clicking the exit button raises ControlClosing, and the icon is painted
 * in OnPaint rather than shown by its picture box.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.AppModel;
using Ralsanex.Kernos.UI.WinForms.Properties;

namespace Ralsanex.Kernos.UI.WinForms
{
    public partial class ToastMessenger : UserControl
    {
        #region Control members

        private const int autoExitTime = 3000;
        private Timer autoExitTimer;
        private Timer transitionTimer;

        /// <summary>
        /// The width stays fixed, while the height is recomputed from the text in the constructor
        /// and clamped to the two bounds below.
        /// </summary>
        private int messageWidth = DpiHelper.ScaleX(340);
        private int messageHeight = DpiHelper.ScaleY(80);
        private readonly int margin = DpiHelper.ScaleY(4);
        private readonly int messageMinHeight = DpiHelper.ScaleY(50);
        private readonly int messageMaxHeight = DpiHelper.ScaleY(350);

        /// <summary>
        /// Set only by SetLayout. It holds the bubble's size and its stacked position before any
        /// offset is applied.
        /// </summary>
        private Rectangle bubbleRect;
        private String message;
        /// <summary>
        /// The auto-exit interval in milliseconds that StartTimer uses.
        /// </summary>
        private int timer;
        /// <summary>
        /// The 1-based position of this bubble in the stack, which SetLayout uses to compute its
        /// vertical place.
        /// </summary>
        private int nmbMessage;
        private NotificationKind notificationKind;

        public ToastMessenger(String message, NotificationKind notificationKind, int nmbMessage, int timer, Form owner)
            : base()
        {
            InitializeComponent();

            this.notificationKind = notificationKind; 
            // The horizontal space kept for the icon (its width plus one margin). It stays 0 when
            // the kind is None, so the text then starts at the left margin.
            int notifKindSize = 0;
            int notifKindHeight = 0;

            this.timer = timer;
            this.nmbMessage = nmbMessage;

            this.SuspendLayout();
            this.BackColor = Color.White;
            this.message = message;
            if (notificationKind != NotificationKind.None)
            {
                pBoxNotifKind.ScaledImages.Image100 = ImageForNotificationKind(notificationKind);
                notifKindSize = pBoxNotifKind.ScaledImages.Image100.Width;
                notifKindHeight = pBoxNotifKind.ScaledImages.Image100.Height;
                notifKindSize = notifKindSize + margin;
                pBoxNotifKind.Location = new Point(margin, margin);
                // Both sides use the icon's width, so the box is always square.
                pBoxNotifKind.Size = new Size(notifKindSize - margin, notifKindSize - margin);
                // Hidden in both branches. Its Location is only used by OnPaint as the point where
                // the icon is drawn.
                pBoxNotifKind.Visible = false;
            }
            else
            {
                pBoxNotifKind.Visible = false;
            }

            // The width is set before Text so that RequiredHeight is measured at the final wrap
            // width. For example, with margin 4, a 32-pixel icon and a 44-pixel button: 340 - 36 -
            // 8 - 44 = 252.
            TextMessage.Width = messageWidth - notifKindSize - margin * 2 - BtnExit.Width;
            TextMessage.TextMargins = new Margins(0, 0, 0, 0);
            TextMessage.Location = new Point(margin + notifKindSize, margin);
            TextMessage.Text = this.message;
            TextMessage.Enabled = true;
            TextMessage.BackColor = Color.White;

            // For example, a RequiredHeight of 30 gives 38, which is below the minimum of 50, so
            // the height becomes 50.
            messageHeight = TextMessage.RequiredHeight + margin * 2;

            if (messageHeight < messageMinHeight)
            {
                messageHeight = messageMinHeight;
            }
            else if (messageHeight > messageMaxHeight)
            {
                messageHeight = messageMaxHeight;
            }

            // SetLayout must run here because bubbleRect is still empty until it does, and Bounds
            // is taken from it on the next line.
            SetLayout(0, this.nmbMessage);
            Bounds = bubbleRect;

            // The text is resized to fill the clamped bubble, so a message taller than the maximum
            // is cut to the maximum height minus the margins.
            TextMessage.Size = new Size(bubbleRect.Width - notifKindSize - margin * 2 - BtnExit.Width, bubbleRect.Height - margin * 2);
            // Centers the icon on the text block. Math.Max keeps the icon from rising above the
            // text's top when the text is shorter than the icon.
            pBoxNotifKind.Location = new Point(margin, Math.Max(TextMessage.Location.Y, TextMessage.Location.Y + (TextMessage.RequiredHeight - notifKindHeight) / 2));

            BtnExit.Location = new Point(bubbleRect.Width - DpiHelper.ScaleX(1) - BtnExit.Size.Width, DpiHelper.ScaleY(1));
            BtnExit.Height = bubbleRect.Height;
            BtnExit.ScaledImages.Image100 = PDResources.ExitToastSTD;
            BtnExit.BackColor = Color.FromArgb(215, 242, 253);
            // This setting replaces the one two lines above: the button ends flush with the right
            // edge, starts at the top and spans the full bubble height.
            BtnExit.Location = new Point(bubbleRect.Width - BtnExit.Size.Width, 0);
            this.ResumeLayout();
        }

        public void StartTimer()
        {
            // Releasing first means a repeated call restarts the countdown instead of leaving two
            // timers running.
            ReleaseTimer();
            autoExitTimer = new Timer();
            autoExitTimer.Interval = timer;
            autoExitTimer.Tick += new EventHandler(AutoExitTick);
            autoExitTimer.Enabled = true;
        }


        public void SetLayout(int offset, int messageCount)
        {
            nmbMessage = messageCount;
            // Bubbles stack downward by height. When there is more than one, each is then raised
            // by count + 2 pixels. For example, height 50 and count 3 give Y = 100 - 5 = 95.
            bubbleRect = new Rectangle(0, ((messageCount - 1) * (messageHeight)), messageWidth, messageHeight);

            if (messageCount > 1)
            {
                bubbleRect.Y -= (nmbMessage + 2);
            }
            
            // The offset moves only the control's Location. bubbleRect itself is not changed.
            Location = new Point(bubbleRect.X, bubbleRect.Y - offset);
        }
        #endregion


        #region Public members

        public event EventHandler TransitionRequired;
        public event EventHandler ControlClosing;

        public string Message
        {
            get { return message; }
        }

        public NotificationKind NotificationKind
        {
            get { return notificationKind; }
        }

        /// <summary>
        /// Disables, disposes and clears both timers. Calling it again with nothing running does
        /// nothing.
        /// </summary>
        public void ReleaseTimer()
        {
            if (autoExitTimer != null)
            {
                autoExitTimer.Enabled = false;
                autoExitTimer.Dispose();
                autoExitTimer = null;
            }
            if (transitionTimer != null)
            {
                transitionTimer.Enabled = false;
                transitionTimer.Dispose();
                transitionTimer = null;
            }
        }
        #endregion

        #region Privates

        private Image ImageForNotificationKind(NotificationKind notificationKind)
        {
            // A kind not listed in the switch, such as None, keeps the value from new
            // WindowIcon().
            var iconKind = new WindowIcon();
            switch (notificationKind)
            {
                case NotificationKind.Information:
                case NotificationKind.TaskSucceeded:
                    iconKind = WindowIcon.Success;
                    break;
                case NotificationKind.Error:
                    iconKind = WindowIcon.Error;
                    break;
                case NotificationKind.TaskInProgress:
                    iconKind = WindowIcon.Busy;
                    break;
                case NotificationKind.Warning:
                case NotificationKind.TaskFailed:
                    iconKind = WindowIcon.Warning;
                    break;
            }

            return iconKind.GetImage();
        }

        private void StartTransitionTimer()
        {
            ReleaseTimer();
            transitionTimer = new Timer();
            // A 30 ms interval, so handlers of TransitionRequired are called about 33 times a
            // second.
            transitionTimer.Interval = 30;
            transitionTimer.Tick += new EventHandler(TransitionTick);
            transitionTimer.Enabled = true;

        }
        #endregion

        #region Event handlers

        private void AutoExitTick(object sender, EventArgs e)
        {
            // Ignores a tick that is still delivered after the timer was released.
            if (autoExitTimer == null)
                return;
           
            ReleaseTimer();
            StartTransitionTimer();
        }

        private void TransitionTick(object sender, EventArgs e)
        {
            if (transitionTimer == null)
                return;
            
            // This repeats on each tick until a handler or caller calls ReleaseTimer.
            OnTransitionRequired(EventArgs.Empty);
        }

        private void BtnExit_Click(object sender, EventArgs e)
        {
            // The sender passed here is not used; OnControlClosing always raises the event with
            // this control as the sender.
            OnControlClosing(this, EventArgs.Empty);
        }
        #endregion


        #region Virtual event pipelines

        protected void OnTransitionRequired(EventArgs e)
        {
            var handler = TransitionRequired;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected void OnControlClosing(object sender, EventArgs e)
        {
            var handler = ControlClosing;
            if (handler != null)
            {
                handler(this, e);
            }

        }
        #endregion


        #region Drawing member

        /// <summary>
        /// Uses the top-left pixel as a color key. Fully transparent black clears the key and
        /// leaves transparency to alpha, while any other color is made transparent wherever it
        /// appears.
        /// </summary>
        private void DrawImage(Image image, Point location, Graphics graphicsBuffer)
        {
            if (image == null)
                return;

            Color transparent;
            using (Bitmap bmp = new Bitmap(image))
            {
                transparent = bmp.GetPixel(0, 0); //Usually transparent is in the top-left
            }

            var rect = new Rectangle(location.X, location.Y, image.Width, image.Height);
            using (ImageAttributes imageAttribute = new ImageAttributes())
            {
                if (transparent.A == 0 && transparent.R == 0 && transparent.G == 0 && transparent.B == 0)
                {
                    imageAttribute.ClearColorKey();
                }
                else
                {
                    imageAttribute.SetColorKey(transparent, transparent);
                }

                graphicsBuffer.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttribute);
            }

        }
        #endregion


        #region Overrides

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (var borderPen = new Pen(Color.Black, 1))
            {
                // Subtracting one scaled pixel keeps the right and bottom border lines inside the
                // control's area.
                e.Graphics.DrawRectangle(borderPen, new Rectangle(0, 0, messageWidth - DpiHelper.ScaleX(1), messageHeight - DpiHelper.ScaleY(1)));
            }

            // Draw icon
            if (notificationKind != NotificationKind.None)
            {
                // A new image is fetched from the kind each time the control is painted.
                DrawImage(ImageForNotificationKind(notificationKind), pBoxNotifKind.Location, e.Graphics);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
