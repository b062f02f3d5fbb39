/*
 * Abstract per-port indicator that adds a pattern synchronisation icon, which the view shows or
 * hides at a slot it chooses. Its sealed disposal override releases that icon and then calls the
 * virtual OnTransportPerPortIndicatorDispose hook. Subclasses therefore clean up their own
 * controls after the base's picture box and cannot replace this chain.
 */
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
    [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed")]
    public abstract class TransportPerPortIndicator : PerPortIndicator, ITransportPerPortStatusView
    {
        protected TransportPerPortIndicator() : base()
        {
            m_patternSyncIndicatorPictureBox = new PictureBox();
            m_patternSyncIndicatorPictureBox.AutoSize = true;
            m_patternSyncIndicatorPictureBox.Size = new Size(16, 16);
            m_patternSyncIndicatorPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            m_patternSyncIndicatorPictureBox.BackColor = Color.Transparent;
            m_patternSyncIndicatorPictureBox.Margin = new Padding(5, 2, 0, 0);
        }

        #region ITransportPerPortView interface

        Image ITransportPerPortStatusView.PatternSyncIndicatorIcon
        {
            set
            {
                m_patternSyncIndicatorPictureBox.Image = value;

                // Null removes the icon. Any other image adds it at the index last stored through
                // PatternSyncIndicatorIconIndex, which is 0 if that setter was never called.
                if (value == null)
                {
                    RemoveContent(m_patternSyncIndicatorPictureBox);
                }
                else
                {
                    AddContent(m_patternSyncIndicatorPictureBox, m_patternSyncIndicatorPictureBoxIndex);
                }
            }
        }

        int ITransportPerPortStatusView.PatternSyncIndicatorIconIndex
        {
            set
            {
                m_patternSyncIndicatorPictureBoxIndex = value;
            }
        }
        #endregion

        /// <summary>
        /// The flag is set at the end, so this body, including the subclass hook, runs at most
        /// once.
        /// </summary>
        protected sealed override void OnPerPortIndicatorDispose()
        {
            if (!m_isDisposed)
            {
                m_patternSyncIndicatorPictureBox.Dispose();
                m_patternSyncIndicatorPictureBox = null;

                this.OnTransportPerPortIndicatorDispose();

                m_isDisposed = true;
            }
        }

        protected virtual void OnTransportPerPortIndicatorDispose()
        {
        }

        #region Members
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private PictureBox m_patternSyncIndicatorPictureBox;
        private int m_patternSyncIndicatorPictureBoxIndex;

        private bool m_isDisposed = false;
        #endregion
    }
}
