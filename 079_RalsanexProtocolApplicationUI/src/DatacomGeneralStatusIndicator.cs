/*
 * Adds a DTS indicator icon to the general status strip. The icon sits in slot 1, between the
 * clock sync icon in slot 0 and the error alarm icon in slot 2. The view setter stores the image
 * and lets the base class show or hide the box. The base dispose chain calls back here to free the
 * box.
 */
#region Using Directives

using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

#endregion

namespace Ralsanex.Protocol.Application.UI
{
    public sealed class DatacomGeneralStatusIndicator : GeneralStatusIndicator, IDatacomGeneralStatusIndicatorView
    {
        #region Fields

        private bool m_isDisposed;
        private PictureBoxIndex m_dtsIndicatorPictureBoxIndex;

        #endregion

        #region Constructors

        public DatacomGeneralStatusIndicator()
            : base(0, 2)
        {
            // The box gets the same settings as the base icons: 16×16 and stretched. It is not
            // placed in the strip until a non-null image arrives.
            m_dtsIndicatorPictureBoxIndex = new PictureBoxIndex(new System.Windows.Forms.PictureBox(), 1);
            m_dtsIndicatorPictureBoxIndex.PictureBox.Size = new System.Drawing.Size(16, 16);
            m_dtsIndicatorPictureBoxIndex.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            m_dtsIndicatorPictureBoxIndex.PictureBox.BackColor = System.Drawing.Color.Transparent;
        }

        #endregion
        #region Properties

        #region IDatacomGeneralStatusIndicatorView Members

        System.Drawing.Image IDatacomGeneralStatusIndicatorView.DtsIndicatorIcon
        {
            set
            {
                m_dtsIndicatorPictureBoxIndex.PictureBox.Image = value;
                // A null image takes the box out of the strip. A non-null image puts it at slot 1
                // if it is not already shown.
                RefreshControl(m_dtsIndicatorPictureBoxIndex);
            }
        }

        #endregion


        #endregion

        #region Overridden Methods

        protected override void OnGeneralStatusIndicatorDispose()
        {
            // Called from the base dispose hook after the base icons are freed. The flag stops a
            // second call from touching the nulled box.
            if (!m_isDisposed)
            {
                m_dtsIndicatorPictureBoxIndex.PictureBox.Dispose();
                m_dtsIndicatorPictureBoxIndex.PictureBox = null;
                m_isDisposed = true;
            }
        }

        #endregion
    }
}
