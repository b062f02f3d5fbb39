using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomMessageBox
{
    /// <summary>
    /// This is a sealed class which contains the methods related to cutom dialog box
    /// </summary>
    public sealed partial class MessageBoxWithScrollBar : Form
    {
        /// <summary>
        /// icon image
        /// </summary>
        private readonly Icon iconImage;

        /// <summary>
        /// Button height used when not running on a physical PC
        /// </summary>
        private const int PLATFORM_BUTTON_HEIGHT = 27;

        /// <summary>
        /// Constructor of MessageBoxWithScrollBar Class
        /// </summary>
        /// <param name="ownerForm">Owner of this dialog</param>
        /// <param name="message">Message to be displayed on the Label</param>
        /// <param name="title">Title of this dialog box</param>
        /// <param name="buttons">Enum to specify the buttons to display in the dialog</param>
        /// <param name="icon">Icon to be displayed in this dialog</param>
        /// <param name="fileList">Files List</param>
        private MessageBoxWithScrollBar(Form ownerForm, string message, string title, MessageBoxButtons buttons, Icon icon, string fileList)
        {
            // SetLabelMessageProperties and AddButtons read the icon's size, so iconImage must be
            // set before them, and a null icon throws there. The message text must also be set
            // first, since the label's auto-sized height drives both layouts.
            this.InitializeComponent();
            this.Owner = ownerForm;

            this.iconImage = icon;
            this.lblMessage.Text = message;
            this.lblFilesList.Text = fileList;
            this.Text = title;
            // Order matters: AddButtons places the buttons under lblMessage.Bottom, which depends
            // on the wrap width set here.
            this.SetLabelMessageProperties();
            this.AddButtons(buttons);

            this.Paint += new PaintEventHandler(this.MessageBoxWithScrollBar_Paint);
        }

        /// <summary>
        /// Set the Label Message properties
        /// </summary>
        private void SetLabelMessageProperties()
        {
            // Height 0 leaves the height unbounded, so the label wraps at this width and grows
            // down. With a 540 px form and a 32 px icon: 540 - 32 - 39 = 469.
            this.lblMessage.MaximumSize = new System.Drawing.Size(this.Width - this.iconImage.Width - 39, 0);
            // Messages at least as tall as the icon start 8 px from the top. Shorter ones are
            // pushed down by half the icon height, which is 16 px for a 32 px icon.
            int marginFromTop = this.lblMessage.Height >= this.iconImage.Height ? 8 : this.iconImage.Height / 2;
            this.lblMessage.Location = new Point(this.iconImage.Width + 15, marginFromTop);
            this.lblMessage.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
        }

        /// <summary>
        /// This method creates a new instance of this class and calls the ShowDialog method to display the custom dialog box
        /// </summary>
        /// <param name="ownerForm">Owner of this dialog</param>
        /// <param name="message">Message to be displayed on the Label</param>
        /// <param name="title">Title of this dialog box</param>
        /// <param name="buttons">Enum to specify the buttons to display in the dialog</param>
        /// <param name="icon">Icon to be displayed in this dialog</param>
        /// <param name="fileList">Files List</param>
        /// <returns>Returns the DialogResult on pressing any of the buttons in this dialog</returns>
        public static DialogResult Show(Form ownerForm, string message, string title, MessageBoxButtons buttons, Icon icon, string fileList)
        {
            using (MessageBoxWithScrollBar messageBox = new MessageBoxWithScrollBar(ownerForm, message, title, buttons, icon, fileList))
            {
                // Shown modally. The result is the DialogResult of whichever button closed it, or
                // Cancel on Esc.
                return messageBox.ShowDialog(ownerForm);
            }
        }

        /// <summary>
        /// Method to add Button to the custom dialog box
        /// </summary>
        /// <param name="buttons">Enum to specify the buttons to display in the dialog</param>
        private void AddButtons(MessageBoxButtons buttons)
        {
            // Buttons go 10 px below the label, or below the icon when that is taller: the icon is
            // drawn at y = 8, plus 10.
            int marginFromTop = this.lblMessage.Height >= this.iconImage.Height ? this.lblMessage.Bottom + 10 : this.iconImage.Height + 8 + 10;

            int detailsButtonMargin;
            int buttonX;

            // Any value other than YesNo, including OKCancel, shows a single OK button.
            switch (buttons)
            {
                case MessageBoxButtons.YesNo:
                    Button btnNo = new Button();
                    this.Controls.Add(btnNo);
                    // Buttons are right-aligned with 8 px gaps: No at the right edge, Yes to its
                    // left, and Details to the left of the leftmost button.
                    buttonX = this.ClientSize.Width - btnNo.Width - 8;
                    btnNo.Location = new Point(buttonX, marginFromTop);
                    btnNo.Text = Resources.No;
                    // Off a physical PC every button is made 27 px high, and the form height below
                    // adds 10 px more to fit them.
                    if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
                    {
                        btnNo.Height = PLATFORM_BUTTON_HEIGHT;
                    }
                    btnNo.DialogResult = DialogResult.No;
                    btnNo.Visible = true;
                    btnNo.Anchor = (AnchorStyles.Top | AnchorStyles.Right);

                    Button btnYes = new Button();
                    buttonX = btnNo.Location.X - btnYes.Width - 8;
                    btnYes.Location = new Point(buttonX, marginFromTop);
                    btnYes.Text = Resources.Yes;
                    if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
                    {
                        btnYes.Height = PLATFORM_BUTTON_HEIGHT;
                    }
                    btnYes.DialogResult = DialogResult.Yes;
                    btnYes.Visible = true;
                    btnYes.Anchor = (AnchorStyles.Top | AnchorStyles.Right);

                    // Enter triggers Yes or OK. Esc is handled in the KeyPress handler rather than
                    // through CancelButton.
                    this.AcceptButton = btnYes;
                    this.Controls.Add(btnYes);

                    detailsButtonMargin = btnYes.Location.X - this.btnDetails.Width - 8;
                    break;
                default:
                    Button btnOK = new Button();
                    buttonX = this.ClientSize.Width - btnOK.Width - 8;
                    btnOK.Location = new Point(buttonX, marginFromTop);
                    btnOK.Text = Resources.Ok;
                    btnOK.DialogResult = DialogResult.OK;
                    btnOK.Visible = true;
                    detailsButtonMargin = btnOK.Location.X - this.btnDetails.Width - 8;
                    btnOK.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                    if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
                    {
                        btnOK.Height = PLATFORM_BUTTON_HEIGHT;
                    }
                    this.AcceptButton = btnOK;
                    this.Controls.Add(btnOK);
                    break;
            }

            this.btnDetails.Location = new Point(detailsButtonMargin, marginFromTop);

            if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                this.btnDetails.Height = PLATFORM_BUTTON_HEIGHT;
            }
            this.btnDetails.Anchor = (AnchorStyles.Top | AnchorStyles.Right);

            if (HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                this.Height = marginFromTop + 75;
            }
            else
            {
                this.Height = marginFromTop + 85;
            }
            // When the label is shorter than the icon the form may shrink to 125 px high;
            // otherwise the minimum is 150.
            this.MinimumSize = this.lblMessage.Height >= this.iconImage.Height ? new Size(540, 150) : new Size(540, 125);
            this.Controls.Add(this.btnDetails);
            this.btnDetails.Click += new EventHandler(this.BtnFilesList_Click);
        }

        /// <summary>
        /// Method to handle on Click Event of Show Dialog Button
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event Arguments</param>
        private void BtnFilesList_Click(object sender, EventArgs e)
        {
            this.DisplayFilesListUI();
        }

        /// <summary>
        /// Method to display the file list UI
        /// </summary>
        private void DisplayFilesListUI()
        {
            // The list panel sits under the Details button and uses the same left offset and width
            // rule as the message label.
            this.pnlFilesList.Location = new Point(iconImage.Width + 16, this.btnDetails.Bottom + 5);
            this.pnlFilesList.Width = this.Width - iconImage.Width - 39;
            // The list label wraps 30 px narrower than the message label, the same gap the Resize
            // handler keeps against the panel width.
            this.lblFilesList.MaximumSize = new Size(this.lblMessage.MaximumSize.Width - 30, 0);
            this.pnlFilesList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

            if (HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                this.Height = this.pnlFilesList.Bottom + 50;
            }
            else
            {
                this.Height = this.pnlFilesList.Bottom + 60;
            }
            // The minimum size grows to the expanded size so the list cannot be hidden by
            // shrinking the form.
            this.MinimumSize = new Size(this.Width, this.Height);
            this.Controls.Add(this.pnlFilesList);
        }

        /// <summary>
        /// Paint event handler for custom dialog box
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">PaintEventArgs object which contains the event data</param>
        private void MessageBoxWithScrollBar_Paint(object sender, PaintEventArgs e)
        {
            // The icon is painted, not hosted in a control, so the layout code works from its
            // Width and Height directly.
            e.Graphics.DrawIcon(this.iconImage, 8, 8);
        }

        /// <summary>
        /// Form Resize Event Handler
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event Arguments</param>
        private void MessageBoxWithScrollBar_Resize(object sender, EventArgs e)
        {
            // Keeps both wrap widths in step with the form width; the label heights follow the
            // wrapped text.
            this.lblMessage.MaximumSize = new System.Drawing.Size(this.Width - this.iconImage.Width - 39, 0);
            this.lblFilesList.MaximumSize = new System.Drawing.Size(this.pnlFilesList.Width - 30, 0);
        }

        /// <summary>
        /// Method to handle ESC key press event
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">KeyPressEventArgs object</param>
        private void MessageBoxWithScrollBar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char 27 is Esc. KeyPreview lets the form see it before the focused button, and
            // setting DialogResult on a modal form closes it.
            if (e.KeyChar.Equals((char)27))
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
