/*
 * Builds and shows a modal message dialog whose subtitle, message text and icon are drawn ahead of
 * time into one off-screen bitmap that OnPaint copies onto the form. The static Show overloads all
 * funnel into one method. That method constructs the box and registers it with FormManager. It
 * then runs ShowDialog and turns the DialogResult plus the "don't show again" checkbox into a
 * MsgBoxResult. If FormManager already reports a forced quit, the box is never shown and Cancel is
 * returned. The constructor first scales every offset for DPI. InitializeComponent then draws the
 * bitmap, creates buttons for the chosen WindowButtons value, widens them to fit their labels,
 * sizes the form from the measured text, and finally places the buttons in a bottom panel. An
 * optional callback is polled from a self-rescheduling threading timer, and ShowLiveMessage
 * redraws only the live-text section into the existing bitmap.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.AppModel;
using Ralsanex.Kernos.UI.WinForms;
using System.Drawing.Imaging;
using System.Threading;
using Ralsanex.Kernos.UI.WinForms.Properties;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// One instance is created per Show call and disposed by the using block there, so nothing on
    /// it outlives a single dialog.
    /// </summary>
    public class MsgBox : XForm
    {
        /// <summary>
        /// Selects which parts CreateMessageAreaImage paints. Standard combines every section
        /// except LiveText, so a full redraw and a live-text-only redraw are separate modes rather
        /// than one growing set.
        /// </summary>
        [Flags]
        public enum DrawingSection
        {
            Image = 1
            , Title = 2
            , Subtitle = 4
            , MainText = 8
            , LiveText = 16
            , Standard = Image | Title | Subtitle | MainText
        }
        /// <summary>
        /// Subtracted from the primary screen width to cap the box width. It is also added to the
        /// text height budget to form the value that ShowLiveMessage restores.
        /// </summary>
        private const int SCREEN_OFFSET = 40;
        private const float FONT_SIZE = 8.25f;
        private const float TITLE_FONT_SIZE = 12.0f;

        /// <summary>
        /// Upper bound for the form width and the width of the off-screen message bitmap.
        /// </summary>
        private readonly int maxBoxWidth;
        /// <summary>
        /// Wrap width handed to MeasureAndFormatString: the box width minus both side margins, and
        /// minus the icon width when an icon is shown.
        /// </summary>
        private readonly int maxMessageWidth;

        private Font textFont;
        private Font liveTextFont;
        private readonly WindowIcon m_iconType;
        private readonly WindowButtons m_buttons;

        private readonly string m_caption;

        /// <summary>
        /// Set to true by every case in InitializeButtons; OnKeyDown turns Escape into Cancel only
        /// while this is true.
        /// </summary>
        private bool m_closeOnEscKey;

        /// <summary>
        /// Resource image picked by GetImage from the icon type; it is null for None and for any
        /// icon type that GetImage does not list.
        /// </summary>
        private readonly Image m_iconImage;

        private string m_messageTitle;
        private string m_message;
        private string m_liveMessage;
        /// <summary>
        /// Filled in while the text is drawn. CalculateFormSize reads these sizes afterwards, so
        /// drawing must happen before the form is sized.
        /// </summary>
        private SizeF m_messageSize;
        /// <summary>
        /// Size of the live text last drawn by DrawLiveText.
        /// </summary>
        private SizeF m_measureeSize;
        /// <summary>
        /// Stays at its default of zero when there is no subtitle, because DrawTitle is then
        /// skipped. DrawMessage and CalculateFormSize rely on that zero to drop the title gap.
        /// </summary>
        private SizeF m_titleSize;
        private Image m_messageImage;
        /// <summary>
        /// Remaining vertical budget for text, in pixels, and also the height of the bitmap.
        /// DrawTitle and DrawLiveText subtract what they used, so later sections get fewer lines.
        /// </summary>
        private int m_maxMessageBoxHeight;
        /// <summary>
        /// Budget that ShowLiveMessage restores before each live redraw; it is SCREEN_OFFSET larger
        /// than the initial budget.
        /// </summary>
        private int m_memMaxMessageBoxHeight;

        /// <summary>
        /// Optional label overrides, applied by ArrangeButtons; a null keeps the resource text
        /// assigned in InitializeButtons.
        /// </summary>
        private readonly string m_button1Text;
        private readonly string m_button2Text;
        private readonly string m_button3Text;

        /// <summary>
        /// Whether the checkbox is created at all, and whether it starts checked.
        /// </summary>
        private readonly bool m_dontShowAgainVisible;
        private readonly bool m_dontShowAgainByDefault;

        /// <summary>
        /// Process-wide setting shared by every box through SupportKeypadNavigation.
        /// </summary>
        static private bool s_supportKeypadNavigation;
        /// <summary>
        /// Set only when the box has no visible owner; OnShown consumes it once.
        /// </summary>
        private bool m_forceToForeground;

        //Standard
        private XButton m_buttonOk;
        private XButton m_buttonCancel;
        private XButton m_buttonYes;
        private XButton m_buttonNo;
        private XButton m_buttonOverwrite;
        //Retry
        private XButton m_buttonRetry;
        private XButton m_buttonAbort;
        private XButton m_buttonIgnore;
        private Panel m_panelButtons;
        private XCheckBox m_checkBoxDontShowAgain;

        /// <summary>
        /// One-shot timer that reschedules itself from its own callback. It exists only when a
        /// measure callback was given, and Dispose releases it.
        /// </summary>
        private System.Threading.Timer m_resultTimer;
        /// <summary>
        /// Callback invoked on each timer tick; its return value is not used here.
        /// </summary>
        private Func<string> measureAction;
        /// <summary>
        /// Standard at construction; ShowLiveMessage switches it to LiveText only, and it is never
        /// switched back.
        /// </summary>
        private DrawingSection m_drawingSection;

        static public bool TestFlowMode { get; set; }
        public static int TestFlowModeSleepTime = 100;
        static private string s_defaultTitle = string.Empty;

        /// <summary>
        /// Used by Show only when the title argument is null; an empty title is kept as it is.
        /// </summary>
        public static string DefaultTitle
        {
            get { return s_defaultTitle; }
            set { s_defaultTitle = value; }
        }
        /// <summary>
        /// Wraps buttons and icon into MsgBoxOptions and passes no measure callback.
        /// </summary>
        public static MsgBoxResult Show(Form owner, string text, string title, string subtitle, WindowButtons buttons, WindowIcon icon)
        {
            return Show(owner, null, text, title, subtitle, new MsgBoxOptions(buttons, icon));

        }
        /// <summary>
        /// Passes an empty subtitle, which makes CreateMessageAreaImage skip DrawTitle entirely.
        /// </summary>
        public static MsgBoxResult Show(Form owner, string text, string title, WindowButtons buttons, WindowIcon icon)
        {
            return Show(owner, null, text, title, string.Empty, new MsgBoxOptions(buttons, icon));

        }
        public static MsgBoxResult Show(Form owner, string text, string title, string subtitle, MsgBoxOptions options)
        {
            return Show(owner, null, text, title, subtitle, options);

        }
        /// <summary>
        /// Every other Show overload ends here. The result is built while the box is still alive,
        /// because DontShowAgain reads the checkbox, which the using block disposes.
        /// </summary>
        public static MsgBoxResult Show(Form owner, Func<string> measureCallback, string text, string title, string subtitle, MsgBoxOptions options)
        {
            MsgBoxResult msgBoxResult = null;
            // A null title falls back to DefaultTitle; any other value, including an empty string,
            // is used as given.
            using (MsgBox msgbox = new MsgBox(owner, measureCallback, text, title ?? DefaultTitle, subtitle, options))
            {
                // If we have already called ForceQuitEverything, then we do not want
                // to open another MsgBox
                if (!FormManager.ForcedToQuit)
                {
                    // Registered with FormManager only for the time the modal loop runs and
                    // removed right after.
                    FormManager.Add(msgbox);
                    // Blocks until a button, Escape or Cancel sets DialogResult.
                    DialogResult result = msgbox.ShowDialog(owner);
                    // Gives focus back to the owner once the modal loop has ended.
                    if (owner != null)
                        owner.Focus();
                    // Must run before the using block disposes the box, since DontShowAgain reads
                    // the checkbox state.
                    msgBoxResult = new MsgBoxResult(result.ToWindowResult(), msgbox.DontShowAgain);
                    FormManager.Remove(msgbox);
                }
            }

            // Still null only when the forced-quit check skipped the dialog.
            if (msgBoxResult == null)
            {
                // the box was not shown because the application is being forced to quit,
                // so we report it as canceled.
                msgBoxResult = new MsgBoxResult(WindowResult.Cancel, false);
            }

            return msgBoxResult;

        }

        /// <summary>
        /// Setting DialogResult before Close makes ShowDialog return Cancel, which Show then maps
        /// into its MsgBoxResult like a user click.
        /// </summary>
        public void Cancel()
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Same as the main constructor, without a measure callback, so no timer is created.
        /// </summary>
        internal MsgBox(Form owner, string text, string title, string subtitle, MsgBoxOptions options)
            : this(owner, null, text, title, subtitle, options)
        {
        }

        /// <summary>
        /// Unscaled defaults; InitializeScalingValues overwrites all of them except _dueTime at the
        /// start of the constructor.
        /// </summary>
        private int image_Width = 32;
        private int button_Height = 32;
        private int button_Offset = 6;
        private int top_Offset = 10;
        private int side_Offset = 10;
        private int message_Button_Offset = 15;
        private int icon_Message_Offset = 10;
        private int panel_Verticial_Button_Offset = 6;
        private int panel_Bottom_Border_Offset = 1;
        private int panel_Left_Border_Offset = 1;
        private int panel_Right_Border_Offset = 2;
        private int title_Message_Gap = 10;
        private int checkbox_Height = 23;
        private int m_buttonWidth = 105;
        /// <summary>
        /// Delay in milliseconds before the first timer tick, and again between ticks, because the
        /// callback re-arms the timer with this same value.
        /// </summary>
        private int _dueTime = 250;

        /// <summary>
        /// The order matters. The scaled offsets, icon type and texts must all be set before
        /// InitializeComponent draws, measures and lays out the box.
        /// </summary>
        internal MsgBox(Form owner, Func<string> measureCallback, string text, string title, string subtitle, MsgBoxOptions options)
        {
            // Has to run first, because the width and height limits computed below use the scaled
            // offsets.
            InitializeScalingValues();

            m_drawingSection = DrawingSection.Standard;
            // Example: a 1920-pixel-wide screen gives 1920 - 40 = 1880, which is then passed
            // through DpiHelper.ScaleX.
            maxBoxWidth = DpiHelper.ScaleX(Screen.PrimaryScreen.Bounds.Width - SCREEN_OFFSET);

            textFont = new Font("Tahoma", FONT_SIZE, FontStyle.Regular);
            m_iconType = options.Icon;

            // Example at a scale where ScaleX returns its input: 1880 - 2*10 - 32 = 1828 with an
            // icon, or 1860 without one.
            maxMessageWidth = maxBoxWidth - (side_Offset * 2) - (m_iconType != WindowIcon.None ? image_Width : 0);

            // Example at identity scale with a 1080-pixel screen and a 23-pixel caption: 1057 - 32
            // - 12 - 15 - 10 = 988 pixels for the text and the bitmap height.
            m_maxMessageBoxHeight = DpiHelper.ScaleY(Screen.PrimaryScreen.Bounds.Height - SystemInformation.CaptionHeight) - button_Height - (panel_Verticial_Button_Offset * 2) - message_Button_Offset - top_Offset;
            // With the example above, this gives 988 + 40 = 1028.
            m_memMaxMessageBoxHeight = m_maxMessageBoxHeight + SCREEN_OFFSET;

            liveTextFont = new Font("Tahoma", FONT_SIZE, FontStyle.Regular);

            // Depends on m_iconType being assigned just above.
            m_iconImage = GetImage();

            // Text, caption and subtitle must be in place before InitializeComponent draws them.
            m_message = text;
            m_caption = title;
            m_messageTitle = subtitle;

            m_buttons = options.Buttons;
	        
	        // For SaveQuestionEx the caller's button texts are ignored and replaced by the Save
	        // and Don't Save resources.
	        if (options.Buttons == WindowButtons.SaveQuestionEx)
	        {
		        m_button1Text = Properties.Resources.BtnSave;
		        m_button2Text = Properties.Resources.BtnDontSave;
		        m_button3Text = null;
	        }
	        else
	        {
		        m_button1Text = options.Button1Text;
		        m_button2Text = options.Button2Text;
		        m_button3Text = options.Button3Text;
	        }

            m_dontShowAgainVisible = options.DontShowAgainVisible;
            m_dontShowAgainByDefault = options.DontShowAgainByDefault;

            // Draws the bitmap, creates and sizes the buttons, sizes the form, and lays out the
            // panel.
            InitializeComponent();

            // Runs after InitializeComponent, so the CenterScreen set here replaces the
            // CenterParent that InitializeComponent left.
            if (owner == null || (owner.Visible == false))
            {
                // We do not want to headless and by default equipment we ignore the parent which some times are covered by MTS.
                this.StartPosition = FormStartPosition.CenterScreen;
                this.TopMost = true;
                m_forceToForeground = true;
            }
            else
            {
                // Ties the dialog to a visible owner, so it centers on that owner.
                this.Owner = owner;
            }

            // The timer fires first after _dueTime milliseconds. A period of Infinite makes each
            // arming fire once, and the callback re-arms it.
            if (measureCallback != null)
            {
                measureAction = measureCallback;
                m_resultTimer = new System.Threading.Timer(new TimerCallback(OrlLiveSectionCallback), null, _dueTime, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Both fields are copied to locals first, so a Dispose that
        /// nulls them in the meantime cannot cause a null dereference here. The
        /// ObjectDisposedException catch covers a timer that is disposed between that read and the
        /// call to Change.
        /// </summary>
        private void OrlLiveSectionCallback(object state)
        {
            Func<string> action = measureAction;
            if (action != null)
            {
                action.Invoke();

            }
            System.Threading.Timer timer = m_resultTimer;
            if (timer != null)
            {
                try
                {
                    // Re-arms the timer for another single tick, so ticks never overlap: the next
                    // one is scheduled only after the callback has finished.
                    timer.Change(_dueTime, Timeout.Infinite);
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        /// <summary>
        /// Releases the bitmap, both fonts and the timer. measureAction and m_resultTimer are set
        /// to null so that a timer callback already running sees null and stops rescheduling.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_messageImage != null)
                    m_messageImage.Dispose();
                if (textFont != null)
                    textFont.Dispose();
                if (liveTextFont != null)
                {
                    liveTextFont.Dispose();
                    liveTextFont = null;
                }
                if (measureAction != null)
                    measureAction = null;
                if(m_resultTimer != null)
                {
                    m_resultTimer.Dispose();
                    m_resultTimer = null;
                }
            }

            base.Dispose(disposing);
        }

        public static bool SupportKeypadNavigation
        {
            get { return s_supportKeypadNavigation; }
            set { s_supportKeypadNavigation = value; }
        }

        /// <summary>
        /// Returns false whenever the checkbox was not requested or not created, regardless of any
        /// state.
        /// </summary>
        public bool DontShowAgain
        {
            get { return (m_dontShowAgainVisible && m_checkBoxDontShowAgain != null && m_checkBoxDontShowAgain.Checked); }
        }

        /// <summary>
        /// Maps the clicked button to a DialogResult; setting DialogResult on a modal form ends
        /// ShowDialog. Overwrite reports Yes, and a sender that matches no button changes nothing.
        /// </summary>
        private void m_button_Click(object sender, EventArgs e)
        {
            XButton btn = sender as XButton;
            if (btn == m_buttonOk)
                DialogResult = DialogResult.OK;
            else if (btn == m_buttonCancel)
                DialogResult = DialogResult.Cancel;
            else if (btn == m_buttonYes)
                DialogResult = DialogResult.Yes;
            else if (btn == m_buttonNo)
                DialogResult = DialogResult.No;
            else if (btn == m_buttonRetry)
                DialogResult = DialogResult.Retry;
            else if (btn == m_buttonIgnore)
                DialogResult = DialogResult.Ignore;
            else if (btn == m_buttonAbort)
                DialogResult = DialogResult.Abort;
            else if (btn == m_buttonOverwrite)
                DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Every offset is scaled with ScaleX, including vertical ones such as button_Height and
        /// checkbox_Height.
        /// </summary>
        private void InitializeScalingValues()
        {
            image_Width = DpiHelper.ScaleX(32);
            button_Height = DpiHelper.ScaleX(32);
            button_Offset = DpiHelper.ScaleX(6);
            top_Offset = DpiHelper.ScaleX(10);
            side_Offset = DpiHelper.ScaleX(10);
            message_Button_Offset = DpiHelper.ScaleX(15);
            icon_Message_Offset = DpiHelper.ScaleX(10);
            panel_Verticial_Button_Offset = DpiHelper.ScaleX(6);
            panel_Bottom_Border_Offset = DpiHelper.ScaleX(1);
            panel_Left_Border_Offset = DpiHelper.ScaleX(1);
            panel_Right_Border_Offset = DpiHelper.ScaleX(2);
            title_Message_Gap = DpiHelper.ScaleX(10);
            checkbox_Height = DpiHelper.ScaleX(23);
            m_buttonWidth = DpiHelper.ScaleX(105);
        }

        /// <summary>
        /// The order matters. BackColor is set before the bitmap is drawn because the bitmap is
        /// cleared with it. The bitmap is drawn before CalculateFormSize because the sizes come
        /// from drawing. The panel must exist before InitializeButtons adds to it, and the buttons
        /// before AdjustButtonSize measures them. The panel bounds follow ClientSize: 1 pixel in
        /// from the left, 2 pixels narrower than the form, and button_Height plus twice the
        /// vertical offset minus 1 pixel tall, at the bottom. ArrangeButtons runs last because it
        /// reads the panel width.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            ScaleForm = false;

            SetBackColor();
            CreateMessageAreaImage();

            m_panelButtons = new Panel();
            InitializeButtons();

            AdjustButtonSize();

            FormBorderStyle = FormBorderStyle.None;
            AutoScaleMode = AutoScaleMode.None;
            Size sizeOfBox = CalculateFormSize();
            ClientSize = new Size(sizeOfBox.Width, sizeOfBox.Height);
            KeyPreview = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ControlBox = false;
            ShowIcon = false;

            Text = m_caption;

            if (Form.ActiveForm != null)
                Icon = Form.ActiveForm.Icon;

            StartPosition = FormStartPosition.CenterParent;

            m_panelButtons.BackColor = BackColor;
            m_panelButtons.Parent = this;
            m_panelButtons.Bounds = new Rectangle(panel_Left_Border_Offset, ClientSize.Height - (button_Height) - (panel_Verticial_Button_Offset * 2), ClientSize.Width - panel_Right_Border_Offset, (button_Height) + panel_Verticial_Button_Offset * 2 - panel_Bottom_Border_Offset);

            ArrangeButtons();

            ResumeLayout(false);
        }

        /// <summary>
        /// Creates the buttons for the chosen mode, all at the origin with the current
        /// m_buttonWidth; ArrangeButtons gives them their real positions later. Unused button
        /// fields stay null, which AdjustButtonSize and m_button_Click both tolerate.
        /// </summary>
        private void InitializeButtons()
        {
            switch (m_buttons)
            {
                case WindowButtons.OK:
                    m_buttonOk = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnOk
                    };
                    // Every button shares this one handler, which tells them apart by reference.
                    m_buttonOk.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonOk);
                    m_buttonOk.Focus();
                    m_buttonOk.Visible = true;
                    m_closeOnEscKey = true;
                    break;
                case WindowButtons.OKCancel:
                // ReTry builds the same OK and Cancel pair as OKCancel.
                case WindowButtons.ReTry:
                    m_buttonOk = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnOk
                    };
                    m_buttonOk.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonOk);
                    m_buttonOk.Focus();
                    m_buttonOk.BringToFront();
                    m_buttonCancel = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnCancel
                    };
                    m_buttonCancel.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonCancel);
                    m_closeOnEscKey = true;
                    break;
                case WindowButtons.AbortRetryIgnore:
                    m_buttonAbort = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnAbort
                    };
                    m_buttonAbort.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonAbort);
                    m_buttonAbort.Focus();
                    m_buttonRetry = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnRetry
                    };
                    m_buttonRetry.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonRetry);
                    m_buttonIgnore = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnIgnore
                    };
                    m_buttonIgnore.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonIgnore);
                    m_closeOnEscKey = true;
                    break;
                case WindowButtons.RetryCancel:
                    m_buttonRetry = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnRetry
                    };
                    m_buttonRetry.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonRetry);
                    m_buttonRetry.Focus();
                    m_buttonCancel = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnCancel
                    };
                    m_buttonCancel.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonCancel);
                    m_closeOnEscKey = true;
                    break;
                case WindowButtons.OverwriteOrCancelQuestion:
                    m_buttonOverwrite = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnOverwrite
                    };
                    m_buttonOverwrite.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonOverwrite);
                    m_buttonOverwrite.Focus();
                    m_buttonCancel = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnCancel
                    };
                    m_buttonCancel.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonCancel);
                    m_closeOnEscKey = true;
                    break;
                case WindowButtons.YesNo:
                    m_buttonYes = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnYes
                    };
                    m_buttonYes.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonYes);
                    m_buttonYes.Focus();
                    m_buttonNo = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnNo
                    };
                    m_buttonNo.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonNo);
                    m_closeOnEscKey = true;
                    break;
                case WindowButtons.YesNoCancel:
                    m_buttonYes = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnYes
                    };
                    m_buttonYes.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonYes);
                    m_buttonYes.Focus();
                    m_buttonNo = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnNo
                    };
                    m_buttonNo.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonNo);
                    m_buttonCancel = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnCancel
                    };
                    m_buttonCancel.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonCancel);
                    m_closeOnEscKey = true;
                    break;
                // Uses the Yes and No fields, so Save reports Yes and Don't Save reports No.
                case WindowButtons.SaveQuestionEx:
                    m_buttonYes = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnSave
                    };
                    m_buttonYes.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonYes);
                    m_buttonYes.Focus();
                    m_buttonNo = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnDontSave
                    };
                    m_buttonNo.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonNo);
                    m_closeOnEscKey = true;
                    break;
                case WindowButtons.SaveQuestion:
                // Shares the Save, Don't Save and Cancel buttons with SaveQuestion; only
                // ArrangeButtons places them differently.
                case WindowButtons.SaveQuestionExCancel:
                    m_buttonYes = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnSave
                    };
                    m_buttonYes.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonYes);
                    m_buttonYes.Focus();
                    m_buttonNo = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnDontSave
                    };
                    m_buttonNo.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonNo);
                    m_buttonCancel = new XButton{
                        Bounds = new Rectangle(0, 0, m_buttonWidth, button_Height),
                        Text = Resources.BtnCancel
                    };
                    m_buttonCancel.Click += m_button_Click;
                    m_panelButtons.Controls.Add(m_buttonCancel);
                    m_closeOnEscKey = true;
                    break;
            }

            // Only created on request. Its width and height are set in CalculateFormSize and its
            // location in ArrangeButtons. It shares textFont, which Dispose releases.
            if (m_dontShowAgainVisible == true)
            {
                m_checkBoxDontShowAgain = new XCheckBox{
                    Visible = m_dontShowAgainVisible,
                    AutoSize = false,
                    Text = Resources.DontShowAgain,
                    Checked = m_dontShowAgainByDefault,
                    BackColor = BackColor,
                    Font = textFont
                };
                m_panelButtons.Controls.Add(m_checkBoxDontShowAgain);
            }
        }

        /// <summary>
        /// Pass, Fail and None fall to the default WindowBack color.
        /// </summary>
        private void SetBackColor()
        {
            switch (m_iconType)
            {
                case WindowIcon.Information:
                    BackColor = RalsanexColors.MsgBoxInfoBack;
                    break;
                case WindowIcon.Error:
                    BackColor = RalsanexColors.MsgBoxErrorBack;
                    break;
                case WindowIcon.Question:
                    BackColor = RalsanexColors.MsgBoxQuestionBack;
                    break;
                case WindowIcon.Warning:
                    BackColor = RalsanexColors.MsgBoxWarningBack;
                    break;
                default:
                    BackColor = RalsanexColors.WindowBack;
                    break;
            }
        }


        /// <summary>
        /// Pass and Fail have their own images, but they get no special background or title color.
        /// </summary>
        private Image GetImage()
        {
            switch (m_iconType)
            {
                case WindowIcon.Warning:
                    return Properties.PDResources.MsgWarning;
                case WindowIcon.Question:
                    return Properties.PDResources.MsgQuestion;
                case WindowIcon.Pass:
                    return Properties.PDResources.MsgPass;
                case WindowIcon.Fail:
                    return Properties.PDResources.MsgFail;
                case WindowIcon.Error:
                    return Properties.PDResources.MsgError;
                case WindowIcon.Information:
                    return Properties.PDResources.MsgInfo;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Uses the top-left pixel as the transparency key. If that pixel has A, R, G and B all
        /// zero, the key is cleared; otherwise every pixel matching that color is left undrawn. The
        /// icon is drawn at its natural size at the top-left margin, not scaled to image_Width.
        /// </summary>
        private void DrawImage(Graphics graphicsBuffer)
        {
            if (m_iconImage != null)
            {
                Point imgLoc = new Point(side_Offset, top_Offset);
                Color transparencyColor;
                Rectangle drawRect;
                // The temporary Bitmap copy exists only to read the corner pixel and is disposed
                // right away.
                using (Bitmap bmp = new Bitmap(m_iconImage))
                {
                    transparencyColor = bmp.GetPixel(0, 0);
                }

                drawRect = new Rectangle(imgLoc.X, imgLoc.Y, m_iconImage.Width, m_iconImage.Height);
                using (ImageAttributes atts = new ImageAttributes())
                {
                    if ((transparencyColor.A == 0) && (transparencyColor.R == 0) &&
                        (transparencyColor.G == 0) && (transparencyColor.B == 0))
                    {
                        atts.ClearColorKey();
                    }
                    else
                    {
                        atts.SetColorKey(transparencyColor, transparencyColor);
                    }
                    graphicsBuffer.DrawImage(m_iconImage, //image to draw
                                             drawRect, //destination rectangle
                                             0, //source pixels x
                                             0, //source pixels y
                                             m_iconImage.Width, //source pixels width
                                             m_iconImage.Height, //source pixels height
                                             GraphicsUnit.Pixel,
                                             atts);
                }
            }
        }

        /// <summary>
        /// Wraps the message to maxMessageWidth and to a line limit taken from the remaining
        /// budget. m_message is passed by ref, so the string drawn is whatever the helper leaves in
        /// it.
        /// </summary>
        private void DrawMessage(Graphics graphics)
        {
            // Example: a budget of 988 with a "W" height of 13 gives 76 - 1 = 75 lines.
            int maxLines = m_maxMessageBoxHeight / (int)graphics.MeasureString("W", textFont).Height - 1;
            m_messageSize = GraphicHelper.MeasureAndFormatString(graphics, ref m_message, textFont, maxMessageWidth, maxLines);
            
            // The text starts to the right of the icon plus its gap, or at the side margin when
            // there is no icon.
            int msgPosX = side_Offset + (m_iconType != WindowIcon.None ? (image_Width + icon_Message_Offset) : 0);
            // Example: top 10 plus a title height of 19 plus a gap of 10 puts the message at y =
            // 39; with no title it sits at y = 10.
            int msgPosY = top_Offset + (int)m_titleSize.Height + ((int)m_titleSize.Height != 0 ? title_Message_Gap : 0);

            // With an icon and no title, the message still drops by one gap, giving y = 20 in the
            // example above.
            if (m_iconType != WindowIcon.None && m_titleSize.Height == 0)
            {
                msgPosY += title_Message_Gap;
            }
            
            using (Brush textBrush = new SolidBrush(Color.Black))
            {
                graphics.DrawString(m_message, textFont, textBrush, msgPosX, msgPosY);
            }
        }

        /// <summary>
        /// Draws the live text below the main message. It clips to the new text's rectangle and
        /// clears that area with BackColor first, so redrawing in LiveText mode overwrites the
        /// earlier live text without repainting the other sections.
        /// </summary>
        private void DrawLiveText(Graphics graphics)
        {
            int maxLines = m_maxMessageBoxHeight / (int)graphics.MeasureString("W", liveTextFont).Height - 1;
            m_measureeSize = GraphicHelper.MeasureAndFormatString(graphics, ref m_liveMessage, liveTextFont, maxMessageWidth, maxLines);
            
            int msgPosX = side_Offset + (m_iconType != WindowIcon.None ? (image_Width + icon_Message_Offset) : 0);
            // Example: a font height of 13, top 10, a fixed 10, a message height of 52 and a gap
            // of 10 put the live text at y = 95.
            int msgPosY = liveTextFont.Height + top_Offset + 10 + (int)m_messageSize.Height + ((int)m_messageSize.Height != 0 ? title_Message_Gap : 0);
            
            if (m_iconType != WindowIcon.None && m_messageSize.Height == 0)
            {
                msgPosY += title_Message_Gap;
            }    
            
            graphics.SetClip(new Rectangle(msgPosX, msgPosY, (int)m_measureeSize.Width, (int)m_measureeSize.Height), System.Drawing.Drawing2D.CombineMode.Replace);
            graphics.Clear(BackColor);
            
            using (Brush textBrush = new SolidBrush(Color.Black))
            {
                graphics.DrawString(m_liveMessage, liveTextFont, textBrush, msgPosX, msgPosY);
            }

            // Reduces the budget for anything drawn later; ShowLiveMessage restores it before each
            // redraw.
            m_maxMessageBoxHeight = m_maxMessageBoxHeight - (int)m_measureeSize.Height;
        }

        /// <summary>
        /// The 12-point title font is created and disposed on every call. The line limit here has
        /// no -1, unlike the message and live text.
        /// </summary>
        private void DrawTitle(Graphics graphics)
        {
            using (Font font = new Font("Tahoma", TITLE_FONT_SIZE, FontStyle.Regular))
            {
                int maxLines = m_maxMessageBoxHeight / (int)graphics.MeasureString("W", font).Height;
                m_titleSize = GraphicHelper.MeasureAndFormatString(graphics, ref m_messageTitle, font, maxMessageWidth, maxLines);

                int msgPosX = side_Offset + (m_iconType != WindowIcon.None ? (image_Width + icon_Message_Offset) : 0);
                int msgPosY = top_Offset;

                using (Brush textBrush = new SolidBrush(GetTitleTextColor()))
                {
                    graphics.DrawString(m_messageTitle, font, textBrush, msgPosX, msgPosY);
                }
            }
             
            // Taking the title height out of the budget leaves fewer lines for the main message
            // drawn next.
            m_maxMessageBoxHeight = m_maxMessageBoxHeight - (int)m_titleSize.Height;
        }

        /// <summary>
        /// Pass, Fail and None use black titles.
        /// </summary>
        private Color GetTitleTextColor()
        {
	        switch (m_iconType)
	        {
		        case WindowIcon.Error:
			        return RalsanexColors.MsgBoxErrorSubtitleText;
		        case WindowIcon.Information:
			        return RalsanexColors.MsgBoxInfoSubtitleText;
		        case WindowIcon.Question:
			        return RalsanexColors.MsgBoxQuestionSubtitleText;
		        case WindowIcon.Warning:
			        return RalsanexColors.MsgBoxWarningSubtitleText;
		        default:
			        return Color.Black;
	        }
        }

        /// <summary>
        /// n buttons plus n + 1 gaps plus the right border. Example: three buttons of 105 with a
        /// 6-pixel offset give 315 + 24 + 2 = 341. A mode with no case here contributes only the
        /// border width.
        /// </summary>
        private int GetTotalButtonWidth()
        {
            int width = 0;

            switch (m_buttons)
            {
                case WindowButtons.OK:
                     width = m_buttonWidth + (button_Offset * 2);
                    break;
                case WindowButtons.OKCancel:
                case WindowButtons.ReTry:
                case WindowButtons.YesNo:
                case WindowButtons.RetryCancel:
                case WindowButtons.OverwriteOrCancelQuestion:
                case WindowButtons.SaveQuestionEx:
                    width = (m_buttonWidth * 2) + (button_Offset * 3);
                    break;
                case WindowButtons.YesNoCancel:
                case WindowButtons.AbortRetryIgnore:
                case WindowButtons.SaveQuestion:
                case WindowButtons.SaveQuestionExCancel:
                    width = (m_buttonWidth * 3) + (button_Offset * 4);
                    break;
            }
            return width + panel_Right_Border_Offset;
        }

        /// <summary>
        /// The width is the largest of the message, the subtitle, the buttons plus checkbox, and
        /// the caption plus 40, capped at maxBoxWidth. The height is the text block, or the icon if
        /// that is taller, plus the button area.
        /// </summary>
        private Size CalculateFormSize()
        {
            int ctrlsJointLen;

            int dontShowAgainWidth = 0;

            //Title
            using (Graphics graphics = CreateGraphics())
            {
                // Measures the window caption in the system caption font, so a long caption widens
                // the box.
                SizeF titleSize = graphics.MeasureString(m_caption, SystemFonts.CaptionFont);
                ctrlsJointLen = (int)titleSize.Width + 40;

                if (m_dontShowAgainVisible == true && m_checkBoxDontShowAgain != null)
                {
                    // The checkbox is sized here, before ArrangeButtons places it, and its width
                    // also widens the button row.
                    dontShowAgainWidth = (int)(graphics.MeasureString(m_checkBoxDontShowAgain.Text, m_checkBoxDontShowAgain.Font).Width + 40);
                    m_checkBoxDontShowAgain.Width = dontShowAgainWidth - 5;
                    m_checkBoxDontShowAgain.Height = checkbox_Height;
                }
            }

            //Message
            int msgFormWidth = (int)m_messageSize.Width + (side_Offset * 2) + (icon_Message_Offset) + (m_iconType != WindowIcon.None ? image_Width : 0);

            //MessageTitle
            int msgTitleForWidth = (int)m_titleSize.Width + (side_Offset * 2) + (icon_Message_Offset) + (m_iconType != WindowIcon.None ? image_Width : 0);

            // Keeps whichever of the message and subtitle widths is larger.
            if ((msgTitleForWidth) > (msgFormWidth))
            {
                msgFormWidth = msgTitleForWidth;
            }

            //Buttons
            int buttonsWidth = GetTotalButtonWidth() + dontShowAgainWidth;

            // Keeps the box wide enough for the button row.
            if ((buttonsWidth) > (msgFormWidth))
            {
                msgFormWidth = buttonsWidth;
            }

            //Title vs message+icon
            if (ctrlsJointLen > msgFormWidth)
                msgFormWidth = ctrlsJointLen;

            // Applied last, so the cap wins over every other width.
            if ((msgFormWidth) > (maxBoxWidth))
            {
                msgFormWidth = maxBoxWidth;
            }

            //Height
            int messageHeight = (int)m_messageSize.Height + (int)m_titleSize.Height + top_Offset + ((int)m_titleSize.Height != 0 ? title_Message_Gap : 0);

            // Example: a message height of 52, title 19, top 10 and gap 10 make 91; if a 32-pixel
            // icon is shorter, 91 stays.
            if (m_iconType != WindowIcon.None && m_iconImage.Height > messageHeight)
            {
                messageHeight = m_iconImage.Height;
            }

            // With the example above, 91 + 32 + 12 + 15 gives a 150-pixel client height.
            return new Size(msgFormWidth, messageHeight + button_Height + panel_Verticial_Button_Offset * 2 + message_Button_Offset);
        }

        /// <summary>
        /// A new bitmap is allocated only in Standard mode; in LiveText mode the existing bitmap is
        /// reused and only the live section is redrawn. The subtitle is drawn before the message
        /// because the message position reads m_titleSize.
        /// </summary>
        private void CreateMessageAreaImage()
        {
            // Standard must be fully set; in LiveText-only mode this check is false and the
            // earlier bitmap is kept.
            if (IsOneSet(DrawingSection.Standard))
                m_messageImage = new Bitmap(maxBoxWidth, m_maxMessageBoxHeight);

            using (Graphics graphType = Graphics.FromImage(m_messageImage))
            {
                if (IsOneSet(DrawingSection.Standard))
                    graphType.Clear(BackColor);

                if (IsOneSet(DrawingSection.Title) && !string.IsNullOrEmpty(m_messageTitle))
                    DrawTitle(graphType);

                if (IsOneSet(DrawingSection.MainText))
                    DrawMessage(graphType);

                if (IsOneSet(DrawingSection.LiveText) && !string.IsNullOrEmpty(m_liveMessage))
                    DrawLiveText(graphType);

                if (IsOneSet(DrawingSection.Image) && m_iconType != WindowIcon.None)
                    DrawImage(graphType);
            }
        }

        /// <summary>
        /// True only when every bit of section is set. Example: in LiveText mode (16),
        /// IsOneSet(Standard = 15) gives 16 &amp; 15 = 0, so it is false.
        /// </summary>
        private bool IsOneSet(DrawingSection section)
        {
            return (m_drawingSection & section) == section;
        }

        /// <summary>
        /// Right-aligns the buttons, starting at the panel width minus n times (width + offset).
        /// Example: a 400-pixel panel with two 105-pixel buttons and a 6-pixel offset puts the
        /// first at 178 and the second at 289, ending at 394. The checkbox goes on the left.
        /// </summary>
        private void ArrangeButtons()
        {
            // Default start for a lone OK button, centered: 400 / 2 - 52 = 148 in the example.
            int left = m_panelButtons.Width / 2 - m_buttonWidth / 2;
            int top = panel_Verticial_Button_Offset;
            int totalButtonWidth = 0;
            switch (m_buttons)
            {
                case WindowButtons.OK:
                    // With the checkbox present, the OK button moves to the right edge so it does
                    // not overlap the checkbox.
                    if (m_dontShowAgainVisible == true)
                    {
                        totalButtonWidth = m_buttonWidth + button_Offset;
                        left = m_panelButtons.Width - totalButtonWidth;
                    }
                    // A caller-supplied label replaces the resource text only when it is not null.
                    if (m_button1Text != null)
                        m_buttonOk.Text = m_button1Text;
                    m_buttonOk.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonOk.Visible = true;
                    m_buttonOk.Enabled = true;
                    break;
                case WindowButtons.AbortRetryIgnore:
                    totalButtonWidth = m_buttonWidth * 3 + (button_Offset * 3);
                    left = m_panelButtons.Width - totalButtonWidth;
                    if (m_button1Text != null)
                        m_buttonAbort.Text = m_button1Text;
                    m_buttonAbort.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonAbort.Visible = true;
                    m_buttonAbort.Enabled = true;
                    left += button_Offset + m_buttonWidth;
                    if (m_button2Text != null)
                        m_buttonRetry.Text = m_button2Text;
                    m_buttonRetry.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonRetry.Visible = true;
                    m_buttonRetry.Enabled = true;
                    left += button_Offset + m_buttonWidth;
                    if (m_button3Text != null)
                        m_buttonIgnore.Text = m_button3Text;
                    m_buttonIgnore.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonIgnore.Visible = true;
                    m_buttonIgnore.Enabled = true;
                    break;
                case WindowButtons.OKCancel:
                case WindowButtons.ReTry:
                    totalButtonWidth = m_buttonWidth * 2 + (button_Offset * 2);
                    if (m_button1Text != null)
                        m_buttonOk.Text = m_button1Text;
                    left = m_panelButtons.Width - totalButtonWidth;
                    m_buttonOk.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonOk.Visible = true;
                    m_buttonOk.Enabled = true;
                    left += button_Offset + m_buttonWidth;
                    if (m_button2Text != null)
                        m_buttonCancel.Text = m_button2Text;
                    m_buttonCancel.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonCancel.Visible = true;
                    m_buttonCancel.Enabled = true;
                    break;
                case WindowButtons.RetryCancel:
                    totalButtonWidth = m_buttonWidth * 2 + (button_Offset * 2);
                    if (m_button1Text != null)
                        m_buttonRetry.Text = m_button1Text;
                    left = m_panelButtons.Width - totalButtonWidth;
                    m_buttonRetry.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonRetry.Visible = true;
                    m_buttonRetry.Enabled = true;
                    if (m_button2Text != null)
                        m_buttonCancel.Text = m_button2Text;
                    left += button_Offset + m_buttonWidth;
                    m_buttonCancel.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonCancel.Visible = true;
                    m_buttonCancel.Enabled = true;
                    break;
                case WindowButtons.OverwriteOrCancelQuestion:
                    totalButtonWidth = m_buttonWidth * 2 + (button_Offset * 2);
                    if (m_button1Text != null)
                        m_buttonOverwrite.Text = m_button1Text;
                    left = m_panelButtons.Width - totalButtonWidth;
                    m_buttonOverwrite.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonOverwrite.Visible = true;
                    m_buttonOverwrite.Enabled = true;
                    if (m_button2Text != null)
                        m_buttonCancel.Text = m_button2Text;
                    left += button_Offset + m_buttonWidth;
                    m_buttonCancel.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonCancel.Visible = true;
                    m_buttonCancel.Enabled = true;
                    break;
                case WindowButtons.YesNo:
                case WindowButtons.SaveQuestionEx:
                    totalButtonWidth = (m_buttonWidth * 2 + (button_Offset * 2));
                    left = m_panelButtons.Width - totalButtonWidth;
                    if (m_button1Text != null)
                        m_buttonYes.Text = m_button1Text;
                    m_buttonYes.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonYes.Visible = true;
                    m_buttonYes.Enabled = true;
                    left += button_Offset + m_buttonWidth;
                    if (m_button2Text != null)
                        m_buttonNo.Text = m_button2Text;
                    m_buttonNo.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonNo.Visible = true;
                    m_buttonNo.Enabled = true;
                    break;
                case WindowButtons.YesNoCancel:
                case WindowButtons.SaveQuestion:
                    totalButtonWidth = m_buttonWidth * 3 + (button_Offset * 3);
                    left = m_panelButtons.Width - totalButtonWidth;
                    if (m_button1Text != null)
                        m_buttonYes.Text = m_button1Text;
                    m_buttonYes.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonYes.Visible = true;
                    m_buttonYes.Enabled = true;
                    left += button_Offset + m_buttonWidth;
                    if (m_button2Text != null)
                        m_buttonNo.Text = m_button2Text;
                    m_buttonNo.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonNo.Visible = true;
                    m_buttonNo.Enabled = true;
                    left += button_Offset + m_buttonWidth;
                    if (m_button3Text != null)
                        m_buttonCancel.Text = m_button3Text;

                    m_buttonCancel.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonCancel.Visible = true;
                    m_buttonCancel.Enabled = true;
                    break;
                case WindowButtons.SaveQuestionExCancel:
                    totalButtonWidth = m_buttonWidth * 3 + (button_Offset * 3);
                    left = m_panelButtons.Width - totalButtonWidth;


                    if (m_button1Text != null)
                        m_buttonYes.Text = m_button1Text;

                    // The Save button is anchored at x = 10 and made 15 pixels wider, independent
                    // of left.
                    m_buttonYes.Bounds = new Rectangle(10, top, m_buttonWidth + 15, button_Height);
                    m_buttonYes.Visible = true;
                    m_buttonYes.Enabled = true;
                    // left still advances, so Don't Save and Cancel take the second and third
                    // right-aligned slots.
                    left += button_Offset + m_buttonWidth;

                    if (m_button2Text != null)
                        m_buttonNo.Text = m_button2Text;
                    m_buttonNo.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonNo.Visible = true;
                    m_buttonNo.Enabled = true;
                    // In this mode the Don't Save button receives initial focus.
                    m_buttonNo.Select();
                    m_buttonNo.Focus();
                    left += button_Offset + m_buttonWidth;
                    if (m_button3Text != null)
                        m_buttonCancel.Text = m_button3Text;

                    m_buttonCancel.Bounds = new Rectangle(left, top, m_buttonWidth, button_Height);
                    m_buttonCancel.Visible = true;
                    m_buttonCancel.Enabled = true;
                    break;
                default:
                    break;
            }

            // The checkbox sits at the left offset, centered vertically in the panel.
            if (m_dontShowAgainVisible == true && m_checkBoxDontShowAgain != null)
            {
                m_checkBoxDontShowAgain.Location =
                    new Point(button_Offset, (m_panelButtons.Height - m_checkBoxDontShowAgain.Height) / 2);
            }
        }

        /// <summary>
        /// Returns the larger of the current width and the label width rounded plus 12; a null
        /// button leaves the width unchanged. Example: a label measuring 110.4 gives 110 + 12 =
        /// 122, which beats 105.
        /// </summary>
        private static int GetButtonDefaultWidth(Control button, Graphics g, int currentSize)
        {
            if (button != null)
            {
                SizeF strlen = g.MeasureString(button.Text, button.Font);
                int labelLen = (int)Math.Round(strlen.Width) + 12;
                if (labelLen > currentSize)
                {
                    return labelLen;
                }
            }
            return currentSize;
        }

        /// <summary>
        /// Chaining the calls makes m_buttonWidth the widest need across all created buttons, so
        /// every button shares one width.
        /// </summary>
        private void AdjustButtonSize()
        {
            using (Graphics g = CreateGraphics())
            {
                m_buttonWidth = GetButtonDefaultWidth(m_buttonOk, g, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonCancel, g, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonYes, g, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonNo, g, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonRetry, g, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonAbort, g, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonIgnore, g, m_buttonWidth);
                m_buttonWidth = GetButtonDefaultWidth(m_buttonOverwrite, g, m_buttonWidth);
            }
        }

        /// <summary>
        /// Restores the text budget, switches to LiveText-only mode, and redraws into the existing
        /// bitmap. The form is not resized, so the live text shows only where it fits inside the
        /// current client area.
        /// </summary>
        public void ShowLiveMessage(string message)
        {
            SuspendLayout();

            m_liveMessage = message;
            m_maxMessageBoxHeight = m_memMaxMessageBoxHeight;
            m_drawingSection = DrawingSection.LiveText;
            CreateMessageAreaImage();

            // Forces an immediate repaint, so OnPaint copies the updated bitmap at once.
            Refresh();

            ResumeLayout(false);
        }

        /// <summary>
        /// Copies the bitmap 1 pixel in from the left, then draws a 1-pixel border around the whole
        /// form; handlers of the Paint event run after this, in base.OnPaint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(m_messageImage, 1, ClientRectangle.Y);

            using (Pen borderPen = new Pen(RalsanexColors.Border))
            {
                e.Graphics.DrawRectangle(borderPen, 0, 0, Width - 1, Height - 1);
            }

            base.OnPaint(e);
        }
        /// <summary>
        /// KeyPreview is on, so Escape reaches the form even while a button has focus.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (m_closeOnEscKey)
                    DialogResult = DialogResult.Cancel;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Brings an unowned box to the top once per show; the flag is cleared so this runs only
        /// once.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (m_forceToForeground) //only for unparented messageboxes
            {
                this.BeginInvoke(new Action(() =>  //Have to do this later because the messagebox is not actually ready to go until we return
                {
                    Win32Util.BringMessageBoxToTop(this);
                }));
                m_forceToForeground = false;
            }
        }
    }
}
