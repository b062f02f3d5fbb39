/*
 * Extends the datacom per-port indicator with a laser status icon and an optical power text label,
 * each shown only while it has content. Setting the icon or the text adds the control to the base
 * indicator's content at a stored position, or removes it when the value is null or empty. The
 * position setters are read only at that moment, so they must be set before the icon or text to
 * take effect. The operational range only recolours the power label, and disposal runs through the
 * base class's dispose hook.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    public sealed class DatacomOpticalPerPortIndicator : DatacomPerPortIndicator, IDatacomOpticalPerPortStatusView
    {
        /// <summary>
        /// Stops the dispose hook from disposing the two controls a second time if it is called
        /// again.
        /// </summary>
        private bool m_isDisposed = false;
        
        private PictureBox m_laserStatusIndicatorPictureBox;
        private XLabel m_powerIndicatorLabel;
        /// <summary>
        /// Both positions start at 0 until the view's index setters assign them, and they are
        /// passed to AddContent each time the control is shown.
        /// </summary>
        private int m_laserStatusIndicatorPictureBoxIndex;
        private int m_powerIndicatorLabelIndex;

        public DatacomOpticalPerPortIndicator() : base()
        {
            m_laserStatusIndicatorPictureBox = new PictureBox();
            m_powerIndicatorLabel = new XLabel();

            m_laserStatusIndicatorPictureBox.AutoSize = true;
            m_laserStatusIndicatorPictureBox.Size = new Size(16, 16);
            m_laserStatusIndicatorPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            m_laserStatusIndicatorPictureBox.BackColor = Color.Transparent;
            m_laserStatusIndicatorPictureBox.Margin = new Padding(5, 2, 0, 0);

            m_powerIndicatorLabel.AutoSize = true;
            m_powerIndicatorLabel.TextAlign = ContentAlignment.BottomCenter;
            m_powerIndicatorLabel.Padding = new Padding(5, 0, 0, 0);
            m_powerIndicatorLabel.BackColor = Color.Transparent;
            // A zero width with AutoSize on lets the label widen to fit its text while keeping a
            // 16-pixel height.
            m_powerIndicatorLabel.Size = new Size(0, 16);
            m_powerIndicatorLabel.Margin = new Padding(5, 0, 0, 0);
        }

        #region IDatacomOpticalPerPortStatusView Members

        Image IDatacomOpticalPerPortStatusView.LaserIndicatorIcon
        {
            set
            {
                m_laserStatusIndicatorPictureBox.Image = value;

                // A null image hides the icon by taking it out of the content, rather than leaving
                // an empty picture box in place.
                if (value != null)
                {
                    this.AddContent(m_laserStatusIndicatorPictureBox, m_laserStatusIndicatorPictureBoxIndex);
                }
                else
                {
                    this.RemoveContent(m_laserStatusIndicatorPictureBox);
                }
            }
        }

        string IDatacomOpticalPerPortStatusView.PowerIndicatorText
        {
            set
            {
                m_powerIndicatorLabel.Text = value;

                // Null and empty text both remove the label, so clearing the text hides the power
                // reading.
                if (String.IsNullOrEmpty(value))
                {
                    this.RemoveContent(m_powerIndicatorLabel);
                }
                else
                {
                    this.AddContent(m_powerIndicatorLabel, m_powerIndicatorLabelIndex);
                }
            }
        }

        int IDatacomOpticalPerPortStatusView.LaserIndicatorIconIndex
        {
            set { m_laserStatusIndicatorPictureBoxIndex = value; }
        }

        int IDatacomOpticalPerPortStatusView.PowerIndicatorTextIndex
        {
            set { m_powerIndicatorLabelIndex = value; }
        }

        PowerLevelOperationalRangeEnum IDatacomOpticalPerPortStatusView.PowerIndicatorOperationalRange
        {
            set
            {
                // Maps each range to a LED colour on the label background and leaves the text
                // untouched.
                switch (value)
                {
                    case PowerLevelOperationalRangeEnum.NotAvailable:
                        m_powerIndicatorLabel.BackColor = RalsanexColors.LedGray;
                        break;
                    case PowerLevelOperationalRangeEnum.InRange:
                        m_powerIndicatorLabel.BackColor = RalsanexColors.LedGreen;
                        break;
                    case PowerLevelOperationalRangeEnum.OutsideRange:
                        m_powerIndicatorLabel.BackColor = RalsanexColors.LedYellow;
                        break;
                    case PowerLevelOperationalRangeEnum.CloseToDamage:
                        m_powerIndicatorLabel.BackColor = RalsanexColors.LedRed;
                        break;
                    default:
                        // A value outside the four handled ones, such as one cast from an integer,
                        // ends here with an exception instead of keeping the old colour.
                        throw new ApplicationException("Unknown value for PowerLevelOperationalRangeEnum");
                }
            }
        }

        #endregion

        /// <summary>
        /// The base class calls this after it disposes its link icon, and both controls are
        /// disposed even when they are not currently in the content.
        /// </summary>
        protected override void OnDatacomPerPortIndicatorDispose()
        {
            if (m_isDisposed == false)
            {
                m_powerIndicatorLabel.Dispose();
                m_laserStatusIndicatorPictureBox.Dispose();
                m_laserStatusIndicatorPictureBox = null;
                m_powerIndicatorLabel = null;

                m_isDisposed = true;
            }
        }
    }
}
