/*
 * Shows a clock synchronisation status as a small icon followed by a mode text inside a
 * left-to-right flow panel. The constructor builds and styles both controls and adds them with the
 * icon at slot 0 and the label at slot 1. The two write-only view properties then set each
 * control's content and add or remove that control depending on whether there is anything to show.
 * OnFlowToolStripControlDispose releases both controls a single time.
 */
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed")]
    public class ClockSyncIndicator : FlowToolStripControl, IClockSyncStatusIndicatorView
    {
        /// <summary>
        /// Both controls get a 16-pixel height so icon and text line up; the label starts at zero
        /// width with AutoSize enabled.
        /// </summary>
        public ClockSyncIndicator()
            : base()
        {
            m_clockSyncModeLabel = new XLabel();
            m_clockSyncIndicatorPictureBox = new PictureBox();

            m_clockSyncIndicatorPictureBox.AutoSize = true;
            m_clockSyncIndicatorPictureBox.Size = new Size(16, 16);
            m_clockSyncIndicatorPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            m_clockSyncIndicatorPictureBox.BackColor = Color.Transparent;
            m_clockSyncIndicatorPictureBox.Margin = new Padding(0, 2, 0, 0);

            m_clockSyncModeLabel.AutoSize = true;
            m_clockSyncModeLabel.TextAlign = ContentAlignment.BottomCenter;
            m_clockSyncModeLabel.Padding = new Padding(5, 0, 0, 0);
            m_clockSyncModeLabel.BackColor = Color.Transparent;
            m_clockSyncModeLabel.Size = new Size(0, 16);
            m_clockSyncModeLabel.Margin = new Padding(0, 1, 0, 2);
            m_clockSyncModeLabel.BorderStyle = BorderStyle.None;

            // The flow direction is set before content is added, and the slot numbers used here
            // match those the setters below use when re-adding a control.
            SetPanelFlowDirection(FlowDirection.LeftToRight);
            AddContent(m_clockSyncIndicatorPictureBox, 0);
            AddContent(m_clockSyncModeLabel, 1);
        }

        #region IClockSyncStatusIndicatorView implementation
        string IClockSyncStatusIndicatorView.ClockSyncMode
        {
            set
            {
                m_clockSyncModeLabel.Text = value;

                // A null or empty mode removes the label instead of leaving a blank entry; any
                // other text adds it back at slot 1.
                if (string.IsNullOrEmpty(value))
                {
                    RemoveContent(m_clockSyncModeLabel);
                }
                else
                {
                    AddContent(m_clockSyncModeLabel, 1);
                }
            }
        }

        Image IClockSyncStatusIndicatorView.ClockSyncIndicatorIcon
        {
            set
            {
                m_clockSyncIndicatorPictureBox.Image = value;

                // A null image removes the picture box, so with no icon and no mode text this
                // indicator shows nothing.
                if (value == null)
                {
                    RemoveContent(m_clockSyncIndicatorPictureBox);
                }
                else
                {
                    AddContent(m_clockSyncIndicatorPictureBox, 0);
                }
            }
        }
        #endregion

        /// <summary>
        /// The flag makes repeated calls harmless: a second call skips the Dispose calls, which
        /// would otherwise reach fields already set to null. The view setters assume the controls
        /// exist, so they are not called after this runs.
        /// </summary>
        protected sealed override void OnFlowToolStripControlDispose()
        {
            if (!m_isDisposed)
            {
                m_clockSyncIndicatorPictureBox.Dispose();
                m_clockSyncModeLabel.Dispose();

                m_clockSyncIndicatorPictureBox = null;
                m_clockSyncModeLabel = null;

                m_isDisposed = true;
            }
        }
        #region Members
        private bool m_isDisposed = false;

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private XLabel m_clockSyncModeLabel;

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private PictureBox m_clockSyncIndicatorPictureBox;
        #endregion
    }
}
