/*
 * Shows a fixed-size message dialog with an icon, an optional OK-to-all button and a
 * don't-show-again check box, and reports the user's choice through two properties. The
 * constructor fills the label, which resizes itself through its TextChanged handler. It then sizes
 * the form and places the check box and buttons from the label's bottom edge. The buttons record
 * which one was pressed and close the form, and the check box state is copied into
 * DoNotDisplayAgain, so callers read both properties after the dialog closes.
 */
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls.Properties;
using System.Drawing;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomMessageBox
{
    /// <summary>
    /// Custom MessageBox with DisplayCheck functionalities
    /// </summary>
    public partial class MessageBoxWithDisplayCheck : Form
    {
        /// <summary>
        /// Message Box Image
        /// </summary>
        readonly MessageBoxIcon messageBoxIcon;

        /// <summary>
        /// Flag to check onOK To all button should display or not
        /// </summary>
        private readonly bool displayOkToAll;

        /// <summary>
        /// Message to display in dialog
        /// </summary>
        private readonly string strDisplayMessage;

        public MessageBoxWithDisplayCheck(MessageBoxIcon messageBoxIconImg, bool isOkToAll, string message)
        {
            this.messageBoxIcon = messageBoxIconImg;
            this.displayOkToAll = isOkToAll;
            this.strDisplayMessage = message;
            InitializeComponent();
            this.Text = Application.ProductName;
            // Setting the text after InitializeComponent fires lblText_TextChanged, which resizes
            // the label before the layout code below reads its location and size.
            this.lblText.Text = this.strDisplayMessage;
            this.SetImageToPictureBox();
            this.chk_displayMessage.Location = new Point(this.chk_displayMessage.Location.X, this.lblText.Location.Y + this.lblText.Size.Height);
            int newWidth = this.Size.Width;
            // Messages under 47 characters get a narrower 355 px form, and longer ones keep the
            // designer width; the height leaves 110 px below the label for the check box and
            // buttons.
            if (this.lblText.Text.Length < 47)
                newWidth = 355;
            this.Size = new Size(newWidth, this.lblText.Location.Y + this.lblText.Size.Height + 110);
            int middleLenght = this.Size.Width / 2;
            if (this.displayOkToAll)
            {
                int okButtonDistance = 20;
                // Centres both buttons as a pair. With 75 px buttons and width 355: (75 + 20 + 75)
                // / 2 = 85, so OK goes at 177 - 85 = 92 and OK to all at 92 + 75 + 20 = 187.
                int okAndOkToAllWidth = (this.btn_OK.Size.Width + okButtonDistance + this.btn_OKtoAll.Size.Width) / 2;
                int okOffset = middleLenght - okAndOkToAllWidth;
                int okToAllOffset = okOffset + this.btn_OK.Size.Width + okButtonDistance;
                this.btn_OK.Location = new Point(okOffset, this.lblText.Location.Y + this.lblText.Size.Height + 40);
                this.btn_OKtoAll.Location = new Point(okToAllOffset, this.lblText.Location.Y + this.lblText.Size.Height + 40);
            }
            else
            {
                int okButtonDistance = 0;
                int okWidth = (this.btn_OK.Size.Width + okButtonDistance);
                // A lone OK button is centred: with width 355 and a 75 px button, 177 - 75 / 2 =
                // 177 - 37 = 140.
                int okOffset = middleLenght - okWidth / 2;
                this.btn_OK.Location = new Point(okOffset, this.lblText.Location.Y + this.lblText.Size.Height + 40);
                this.btn_OKtoAll.Visible = false;
            }
            this.FormClosing += new FormClosingEventHandler(MessageBoxWithDisplayCheck_FormClosing);
        }
        void MessageBoxWithDisplayCheck_FormClosing(object sender, FormClosingEventArgs e)
        {
            DoNotDisplayAgain = this.chk_displayMessage.Checked;
        }
        private void chk_displayMessage_CheckedChanged(object sender, System.EventArgs e)
        {
            DoNotDisplayAgain = this.chk_displayMessage.Checked;
        }
        private void lblText_TextChanged(object sender, System.EventArgs e)
        {
            // The preferred size is measured with the client size as the proposed bound, and 8 px
            // is added to each dimension.
            Size lblTextSize = lblText.GetPreferredSize(this.ClientSize);
            lblText.Width = lblTextSize.Width + 8;
            lblText.Height = lblTextSize.Height + 8;
        }
        private void btn_OK_Click(object sender, System.EventArgs e)
        {
            // Neither handler sets a DialogResult, so IsOkToAll is the record of which button
            // closed the dialog; closing through the title bar leaves it at its default false.
            IsOkToAll = false;
            this.Close();
        }
        private void btn_OKtoAll_Click(object sender, System.EventArgs e)
        {
            IsOkToAll = true;
            this.Close();
        }
        /// <summary>
        /// Set from the check box on each change and again on closing, so its value is final only
        /// after the form has closed.
        /// </summary>
        public bool DoNotDisplayAgain
        {
            get;
            set;
        }
        public bool IsOkToAll
        {
            get;
            set;
        }
        /// <summary>
        /// Method to Set the Image to PictureBox
        /// </summary>
        private void SetImageToPictureBox()
        {
            // Error and Hand share Stop's enum value, Exclamation shares Warning's and Asterisk
            // shares Information's, so they map here too; Question and None match no branch and
            // leave the picture box as the designer set it.
            if (this.messageBoxIcon == MessageBoxIcon.Information)
            {
                this.pbIcon.Image = Resources.Information_Img;
                return;
            }
            if (this.messageBoxIcon == MessageBoxIcon.Stop)
            {
                this.pbIcon.Image = Resources.Cancel;
                return;
            }
            if (this.messageBoxIcon == MessageBoxIcon.Warning)
            {
                this.pbIcon.Image = Resources.Warning1;
                return;
            }
        }
    }
}
