/*
 * Shows a pass or fail verdict as a bold text label beside a small icon inside a user control. The
 * constructor paints the control and label pale blue with dark blue text, then runs UpdateStatus
 * with the starting MeasureState. UpdateStatus sets the text and icon from resources, hides them
 * for NotTested, and recentres both children through setControlsLocation. ResultStatus is a
 * separate bool path: it also recolours the whole control green or tomato and uses literal
 * PASS/FAIL text, but does not recentre anything. The remaining properties expose the children's
 * font, size and location directly.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    /// <summary>
    /// This class hold pass/fail status control
    /// </summary>
    public partial class PassFailStatus : UserControl
    {
        #region MEMBER VARAIBLES

        /// <summary>
        /// this variable holdsthe result status
        /// </summary>
        private bool resultStatus;

        /// <summary>
        /// this variable holds the font used for the pass/fail text
        /// </summary>
        private System.Drawing.Font statusFont;

        #endregion ///END OF MEMBER VARAIBLES

        #region PROPERTIES

        /// <summary>
        ///This property gets and sets the LabelFont
        /// </summary>
        public System.Drawing.Font LabelFont
        {
            // Reads and writes the label's font directly; UpdateStatus later overwrites it with
            // the cached bold font whenever a pass or fail state is shown.
            get
            {
                return lblPassFailText.Font;
            }
            set
            {
                lblPassFailText.Font = value;
            }
        }

        /// <summary>
        ///This property gets and sets the LabelSize
        /// </summary>
        public System.Drawing.Size LabelSize
        {
            get
            {
                return lblPassFailText.Size;
            }
            set
            {
                lblPassFailText.Size = value;
            }
        }

        /// <summary>
        ///This property gets and sets the LableLocation
        /// </summary>
        public System.Drawing.Point LableLocation
        {
            get
            {
                return lblPassFailText.Location;
            }
            set
            {
                lblPassFailText.Location = value;
            }
        }


        /// <summary>
        ///This property gets and sets the PictureBoxSize
        /// </summary>
        public System.Drawing.Size ImageSize
        {
            get
            {
                return pBoxPassFailImage.Size;
            }
            set
            {
                pBoxPassFailImage.Size = value;
            }
        }

        /// <summary>
        ///This property gets and sets the PictureBoxLocation
        /// </summary>
        public System.Drawing.Point ImageLocation
        {
            get
            {
                return pBoxPassFailImage.Location;
            }
            set
            {
                pBoxPassFailImage.Location = value;
            }
        }

        /// <summary>
        ///This property gets and sets the resultstatus
        /// </summary>
        public bool ResultStatus
        {
            get
            {
                return resultStatus;
            }
            set
            {
                resultStatus = value;
                // Unlike UpdateStatus, this path changes the control's own background and leaves
                // label visibility and both positions untouched.
                if (resultStatus)
                {
                    this.BackColor = System.Drawing.Color.Green;
                    pBoxPassFailImage.Image = Properties.Resources.Pass_20;
                    lblPassFailText.Text = "PASS";
                }
                else
                {
                    this.BackColor = System.Drawing.Color.Tomato;
                    pBoxPassFailImage.Image = Properties.Resources.Fail_20;
                    lblPassFailText.Text = "FAIL";
                }
            }
        }
        #endregion ///End og properties


        /// <summary>
        /// Constants related to Colors
        /// </summary>
        private Color SHADE_BLUE_COLOR = Color.FromArgb(230, 241, 255);
        /// <summary>
        /// Together with SHADE_BLUE_COLOR this gives the starting look: the constructor paints the
        /// control and label background with the shade and the label text in this colour.
        /// </summary>
        private Color LETTERS_COLOR = Color.FromArgb(41, 90, 140);

        #region CONSTRUCTOR
        /// <summary>
        /// constructor
        /// </summary>
        public PassFailStatus(MeasureState powerStatus)
        {
            InitializeComponent();
            // User painting, painting only in WM_PAINT and double buffering together reduce
            // flicker when the label and image change.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.BackColor = SHADE_BLUE_COLOR;
            lblPassFailText.BackColor = SHADE_BLUE_COLOR;
            lblPassFailText.ForeColor = LETTERS_COLOR;
            // Sets the initial text, icon and layout; it must come after InitializeComponent
            // because it touches both child controls.
            displayStatus(powerStatus);
        }

        #endregion ////End of constructor

        #region  PUBLIC METHODS

        public void UpdateStatus(MeasureState powerStatus)
        {
            // The outgoing image is disposed before the new one is assigned; for NotTested the box
            // is then left empty.
            if (pBoxPassFailImage.Image != null)
            {
                pBoxPassFailImage.Image.Dispose();
            }
            switch (powerStatus)
            {
                case MeasureState.Fail:
                    {
                        lblPassFailText.Text = Properties.Resources.Fail;
                        lblPassFailText.Visible = true;
                        pBoxPassFailImage.Image = Properties.Resources.Fail_20;
                        // The bold font is built on the first pass or fail call and reused on
                        // later ones, so every update shares one font instance.
                        lblPassFailText.Font = statusFont ?? (statusFont = new System.Drawing.Font(PowerMeterContants.FONT_FAMILY_NAME, 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
                    }
                    break;
                case MeasureState.Success:
                    {
                        lblPassFailText.Text = Properties.Resources.Pass;
                        lblPassFailText.Visible = true;
                        pBoxPassFailImage.Image = Properties.Resources.Pass_20;
                        lblPassFailText.Font = statusFont ?? (statusFont = new System.Drawing.Font(PowerMeterContants.FONT_FAMILY_NAME, 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));

                    }
                    break;
                case MeasureState.NotTested:
                    {
                        // NotTested (no verdict) hides the label and image and skips the relayout below.
                        lblPassFailText.Visible = false;
                        pBoxPassFailImage.Image = null;
                        break;
                    }
            }
            // The layout is only redone when an image is shown; a NotTested state keeps the old
            // positions.
            if (pBoxPassFailImage.Image != null)
            {
                setControlsLocation(pBoxPassFailImage.Width, lblPassFailText.Text);
            }
        }

        #endregion //End of public methods

        #region PRIVATE METHODS

        /// <summary>
        /// This method used to display the status fail or pass
        /// </summary>
        /// <param name="powerStatus"></param>
        private void displayStatus(MeasureState powerStatus)
        {
            // Delegates to UpdateStatus, so the first display and later updates follow the same
            // path.
            UpdateStatus(powerStatus);
        }

        /// <summary>
        /// Centres the icon and label as one group whose width is the icon width plus a 5-pixel gap
        /// plus the measured text width. Take the designer's 103 by 34 control, a 19-pixel icon, an
        /// 18-pixel label and text measuring 40 pixels: the group is 64 wide, x = (103 - 64) / 2 =
        /// 19 and y = (34 - 18) / 2 + 2 = 10. The icon then lands at (22, 8) and the label at (43,
        /// 10).
        /// </summary>
        private void setControlsLocation(int picBoxWidth, String status)
        {

            int lblControlOffset = 5;
            int finalWidth = 0;
            int xLableLocation = 0, yLableLocation = 0;
            // The Graphics from CreateGraphics must be disposed, hence the using block;
            // MeasureString needs it to size the text in the label's current font.
            using (Graphics graphics = CreateGraphics())
            {
                SizeF valSize = graphics.MeasureString(status, lblPassFailText.Font);
                finalWidth = (int)(picBoxWidth + lblControlOffset + valSize.Width);
                xLableLocation = (this.Width - finalWidth) / 2;
                yLableLocation = (this.Height - lblPassFailText.Height) / 2 + 2;
                pBoxPassFailImage.Location = new Point(((xLableLocation + 3)), (yLableLocation - 2));
                lblPassFailText.Location = new Point(((xLableLocation + (pBoxPassFailImage.Width)) + lblControlOffset), (yLableLocation));
                // Refresh repaints the label at once instead of waiting for the next paint cycle.
                lblPassFailText.Refresh();
            }
        }
        #endregion //End os private methods
    }
}
