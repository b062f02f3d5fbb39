/*
 * Base for datacom port indicators that adds a link status icon to the generic per-port indicator.
 * The icon is placed in the content at a stored position while an image is set, and removed when
 * the image is null. Its sealed dispose override frees the icon and then calls a virtual hook
 * once, which derived indicators override to free their own controls.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    public abstract class DatacomPerPortIndicator : PerPortIndicator, IDatacomPerPortStatusView
    {
        private bool m_isDisposed = false;

        private PictureBox m_linkStatusIndicatorPictureBox;
        private int m_linkStatusIndicatorPictureBoxIndex;

        protected DatacomPerPortIndicator() : base()
        {
            m_linkStatusIndicatorPictureBox = new PictureBox();

            m_linkStatusIndicatorPictureBox.AutoSize = true;
            m_linkStatusIndicatorPictureBox.Size = new Size(16, 16);
            m_linkStatusIndicatorPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            m_linkStatusIndicatorPictureBox.BackColor = Color.Transparent;
            m_linkStatusIndicatorPictureBox.Margin = new Padding(5, 2, 0, 0);
        }

        #region IDatacomPerPortStatusView Members

        Image IDatacomPerPortStatusView.LinkStatusIndicatorIcon
        {
            set
            {
                m_linkStatusIndicatorPictureBox.Image = value;

                // The position is read here, so LinkStatusIndicatorIconIndex must be set before
                // the icon for it to apply; until then it is 0.
                if (value != null)
                {
                    this.AddContent(m_linkStatusIndicatorPictureBox, m_linkStatusIndicatorPictureBoxIndex);
                }
                else
                {
                    this.RemoveContent(m_linkStatusIndicatorPictureBox);
                }
            }
        }

        int IDatacomPerPortStatusView.LinkStatusIndicatorIconIndex
        {
            set { m_linkStatusIndicatorPictureBoxIndex = value; }
        }

        #endregion

        /// <summary>
        /// Sealed so that a subclass cannot skip freeing the link icon. The flag makes a second
        /// call do nothing, including not calling the hook again.
        /// </summary>
        protected sealed override void OnPerPortIndicatorDispose()
        {
            if (m_isDisposed == false)
            {
                m_linkStatusIndicatorPictureBox.Dispose();
                m_linkStatusIndicatorPictureBox = null;

                OnDatacomPerPortIndicatorDispose();

                m_isDisposed = true;
            }
        }

        protected virtual void OnDatacomPerPortIndicatorDispose()
        {
        }
    }
}
