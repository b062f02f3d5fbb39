#region Using Directives

using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

#endregion

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Adds a non-default overhead icon between the clock-sync icon and the error/alarm injection
    /// icon.
    /// </summary>
    public sealed class TransportGeneralStatusIndicator : GeneralStatusIndicator, ITransportGeneralStatusIndicatorView
    {
        #region Fields

        private bool m_isDisposed;
        private PictureBoxIndex m_nonDefaultOHIndicatorPictureBoxIndex;

        #endregion

        #region Constructors

        public TransportGeneralStatusIndicator()
            : base(0, 2)
        {
            // Like the base icons, the overhead icon joins the flow only once it is given a
            // non-null image.
            m_nonDefaultOHIndicatorPictureBoxIndex = new PictureBoxIndex(new System.Windows.Forms.PictureBox(), 1);
            m_nonDefaultOHIndicatorPictureBoxIndex.PictureBox.Size = new System.Drawing.Size(16, 16);
            m_nonDefaultOHIndicatorPictureBoxIndex.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            m_nonDefaultOHIndicatorPictureBoxIndex.PictureBox.BackColor = System.Drawing.Color.Transparent;
        }

        #endregion

        #region ITransportGeneralStatusIndicatorView Members

        Image ITransportGeneralStatusIndicatorView.NonDefaultOHIndicatorIcon
        {
            set
            {
                m_nonDefaultOHIndicatorPictureBoxIndex.PictureBox.Image = value;
                RefreshControl(m_nonDefaultOHIndicatorPictureBoxIndex);
            }
        }

        #endregion

        #region Overridden Methods

        protected override void OnGeneralStatusIndicatorDispose()
        {
            if (!m_isDisposed)
            {
                m_nonDefaultOHIndicatorPictureBoxIndex.PictureBox.Dispose();
                m_nonDefaultOHIndicatorPictureBoxIndex.PictureBox = null;
                m_isDisposed = true;
            }
        }

        #endregion
    }
}
