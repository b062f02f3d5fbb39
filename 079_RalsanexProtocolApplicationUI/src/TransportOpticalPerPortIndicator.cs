/*
 * Extends the transport per-port indicator with a laser status icon and an optical power reading.
 * The constructor only creates and styles the two controls. Neither control is placed until the
 * view assigns its icon or text, and the slot each one goes into comes from the index properties
 * the view sets. The operational-range setter recolours the power label, and disposal is chained
 * from the base class through OnTransportPerPortIndicatorDispose.
 */
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed")]
    public sealed class TransportOpticalPerPortIndicator : TransportPerPortIndicator, ITransportOpticalPerPortStatusView
    {
        public TransportOpticalPerPortIndicator()
            : base()
        {
            m_powerIndicatorLabel = new XLabel();
            m_laserStatusIndicatorPictureBox = new PictureBox();

            m_laserStatusIndicatorPictureBox.AutoSize = true;
            m_laserStatusIndicatorPictureBox.Size = new Size(16, 16);
            m_laserStatusIndicatorPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            m_laserStatusIndicatorPictureBox.BackColor = Color.Transparent;
            m_laserStatusIndicatorPictureBox.Margin = new Padding(5, 2, 0, 0);

            // The label has a single-line border and, until a range is assigned, a transparent
            // background.
            m_powerIndicatorLabel.AutoSize = true;
            m_powerIndicatorLabel.TextAlign = ContentAlignment.BottomCenter;
            m_powerIndicatorLabel.Padding = new Padding(5, 0, 0, 0);
            m_powerIndicatorLabel.BackColor = Color.Transparent;
            m_powerIndicatorLabel.Size = new Size(0, 16);
            m_powerIndicatorLabel.Margin = new Padding(5, 1, 0, 2);
            m_powerIndicatorLabel.BorderStyle = BorderStyle.FixedSingle;
        }

        #region ITransportOpticalPerPortStatusView interface

        string ITransportOpticalPerPortStatusView.PowerIndicatorText
        {
            set
            {
                m_powerIndicatorLabel.Text = value;

                // Empty or null text removes the label. Otherwise the label is added at the slot
                // held in m_powerIndicatorLabelIndex at this moment, so PowerIndicatorTextIndex
                // must be set first; if no index has been set, the slot is 0.
                if (string.IsNullOrEmpty(value))
                {
                    RemoveContent(m_powerIndicatorLabel);
                }
                else
                {
                    AddContent(m_powerIndicatorLabel, m_powerIndicatorLabelIndex);
                }
            }
        }

        PowerLevelOperationalRangeEnum ITransportOpticalPerPortStatusView.PowerIndicatorOperationalRange
        {
            set
            {
                // Maps each range to a background and foreground pair; for example, OutsideRange
                // gives yellow with black text, and NotAvailable gives gray with white text. A
                // value outside the four cases leaves the current colours unchanged.
                switch (value)
                {
                    case (PowerLevelOperationalRangeEnum.NotAvailable):
                    {
                        m_powerIndicatorLabel.BackColor = Color.Gray;
                        m_powerIndicatorLabel.ForeColor = Color.White;
                        break;
                    }
                    case (PowerLevelOperationalRangeEnum.InRange):
                    {
                        m_powerIndicatorLabel.BackColor = RalsanexColors.LedGreen;
                        m_powerIndicatorLabel.ForeColor = Color.Black;
                        break;
                    }
                    case (PowerLevelOperationalRangeEnum.OutsideRange):
                    {
                        m_powerIndicatorLabel.BackColor = RalsanexColors.LedYellow;
                        m_powerIndicatorLabel.ForeColor = Color.Black;
                        break;
                    }
                    case (PowerLevelOperationalRangeEnum.CloseToDamage):
                    {
                        m_powerIndicatorLabel.BackColor = RalsanexColors.LedRed;
                        m_powerIndicatorLabel.ForeColor = Color.Black;
                        break;
                    }
                }
            }
        }

        Image ITransportOpticalPerPortStatusView.LaserIndicatorIcon
        {
            set
            {
                m_laserStatusIndicatorPictureBox.Image = value;

                // A null image removes the picture box; otherwise it is added at
                // m_laserStatusIndicatorPictureBoxIndex as that field stands now.
                if (value == null)
                {
                    RemoveContent(m_laserStatusIndicatorPictureBox);
                }
                else
                {
                    AddContent(m_laserStatusIndicatorPictureBox, m_laserStatusIndicatorPictureBoxIndex);
                }
            }
        }

        int ITransportOpticalPerPortStatusView.LaserIndicatorIconIndex
        {
            set
            {
                // Only stores the slot. A control that is already added is not moved, so the new
                // index takes effect at the next non-null icon assignment.
                m_laserStatusIndicatorPictureBoxIndex = value;
            }
        }

        int ITransportOpticalPerPortStatusView.PowerIndicatorTextIndex
        {
            set
            {
                m_powerIndicatorLabelIndex = value;
            }
        }
        #endregion

        /// <summary>
        /// Called from the base class's sealed disposal after the pattern-sync box has been
        /// released. The local flag stops a second pass from disposing the fields that are already
        /// null.
        /// </summary>
        protected override void OnTransportPerPortIndicatorDispose()
        {
            if (!m_isDisposed)
            {
                m_laserStatusIndicatorPictureBox.Dispose();
                m_powerIndicatorLabel.Dispose();

                m_laserStatusIndicatorPictureBox = null;
                m_powerIndicatorLabel = null;

                m_isDisposed = true;
            }
        }

        #region Members
        private bool m_isDisposed = false;

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private XLabel m_powerIndicatorLabel;

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private PictureBox m_laserStatusIndicatorPictureBox;

        /// <summary>
        /// Both indexes stay 0 until the matching index setters are called.
        /// </summary>
        private int m_powerIndicatorLabelIndex;
        private int m_laserStatusIndicatorPictureBoxIndex;
        #endregion
    }
}
