/*
 * An abstract tool strip item that shows a port name and an interface rate as two auto-sized
 * labels flowing left to right. Setting either text through IPerPortStatusView adds that label at
 * its stored index when the text is non-empty. When the text is null or empty, the label is
 * removed from the strip. The index setters only store a position, which AddContent reads the next
 * time non-empty text is set. For the position to take effect, set the index before the text.
 * Disposal runs once, releasing both labels before the subclass hook is called.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    public abstract class PerPortIndicator : FlowToolStripControl,
                                             IPerPortStatusView
    {
        private bool    m_isDisposed;

        /// <summary>
        /// Both positions are 0 until the matching index setter is called.
        /// </summary>
        private int     m_interfaceRateLabelIndex;
        private int     m_portNameLabelIndex;

        private XLabel  m_interfaceRateLabel;
        private XLabel  m_portNameLabel;

        protected PerPortIndicator()
        {
            m_portNameLabel     = new XLabel();
            m_interfaceRateLabel = new XLabel();

            m_portNameLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // AutoSize lets the width follow the text, while the height never drops below 16
            // pixels.
            m_portNameLabel.MinimumSize = new System.Drawing.Size(0, 16);
            m_portNameLabel.AutoSize = true;
            m_portNameLabel.BackColor = Color.Transparent;
            m_portNameLabel.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);

            m_interfaceRateLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            m_interfaceRateLabel.MinimumSize = new System.Drawing.Size(0, 16);
            m_interfaceRateLabel.AutoSize = true;
            m_interfaceRateLabel.BackColor = Color.Transparent;
            m_interfaceRateLabel.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);

            this.SetPanelFlowDirection(FlowDirection.LeftToRight);
        }

        string IPerPortStatusView.InterfaceRateIndicatorText 
        {
            set 
            {
                m_interfaceRateLabel.Text = value;

                // The text is stored even when the label is being removed.
                if (string.IsNullOrEmpty(value))
                {
                    this.RemoveContent(m_interfaceRateLabel);
                }
                else
                {
                    this.AddContent(m_interfaceRateLabel, m_interfaceRateLabelIndex);
                }
            }
        }

        string IPerPortStatusView.PortNameIndicatorText 
        {
            set 
            { 
                m_portNameLabel.Text = value;

                if (string.IsNullOrEmpty(value))
                {
                    this.RemoveContent(m_portNameLabel);
                }
                else
                {
                    this.AddContent(m_portNameLabel, m_portNameLabelIndex);
                }
            }
        }

        int IPerPortStatusView.PortNameIndicatorIndex
        {
            set
            {
                // Changing the index does not move a label that is already shown. The new position
                // applies on the next non-empty PortNameIndicatorText.
                m_portNameLabelIndex = value;
            }
        }

        int IPerPortStatusView.InterfaceRateIndicatorIndex
        {
            set 
            {
                m_interfaceRateLabelIndex = value;
            }
        }

        protected sealed override void OnFlowToolStripControlDispose()
        {
            // The guard makes a repeated call do nothing. The subclass hook runs after both labels
            // are disposed and before the flag is set.
            if (!m_isDisposed)
            {
                m_interfaceRateLabel.Dispose();
                m_portNameLabel.Dispose();
                m_interfaceRateLabel = null;
                m_portNameLabel = null;

                OnPerPortIndicatorDispose();
                m_isDisposed = true;
            }
        }

        protected virtual void OnPerPortIndicatorDispose()
        { }
    }
}
