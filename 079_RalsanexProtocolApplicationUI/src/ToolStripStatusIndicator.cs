/*
 * A status strip with a single icon box, which is added to the panel at slot 0 as soon as the
 * control is built. Setting the icon only swaps the image, so the box stays in the strip even when
 * the image is null. Disposal frees the box once through the base hook.
 */
#region Using Directives

using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

#endregion

namespace Ralsanex.Protocol.Application.UI
{
    public class ToolStripStatusIndicator : FlowToolStripControl, IToolStripStatusIndicatorView
    {
        #region Fields

        private bool m_isDisposed;
        private System.Windows.Forms.PictureBox m_toolStripStatusIndicatorPictureBox;
        
        #endregion

        #region Constructors

        public ToolStripStatusIndicator()
        {
            m_toolStripStatusIndicatorPictureBox = new System.Windows.Forms.PictureBox();
            m_toolStripStatusIndicatorPictureBox.AutoSize = true;
            m_toolStripStatusIndicatorPictureBox.Size = new System.Drawing.Size(16, 16);
            m_toolStripStatusIndicatorPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            m_toolStripStatusIndicatorPictureBox.BackColor = System.Drawing.Color.Transparent;

            // While the box is 16 pixels wide, it adds 16 + 5 + 0 = 21 pixels to the strip width.
            // The 2-pixel top margin does not change the fixed 16-pixel strip height.
            m_toolStripStatusIndicatorPictureBox.Margin = new System.Windows.Forms.Padding(5, 2, 0, 0);
            
   
            AddContent(m_toolStripStatusIndicatorPictureBox, 0);
        }

        #endregion
        #region Properties

        #region IToolStripStatusIndicatorView members

        System.Drawing.Image IToolStripStatusIndicatorView.IndicatorIcon
        {
            set { m_toolStripStatusIndicatorPictureBox.Image = value; }
        }

        #endregion

        #endregion

        #region Overridden Methods

        protected sealed override void OnFlowToolStripControlDispose()
        {
            if (!m_isDisposed)
            {
                m_toolStripStatusIndicatorPictureBox.Dispose();
                m_toolStripStatusIndicatorPictureBox = null;
                m_isDisposed = true;
            }
        }

        #endregion
    }
}
