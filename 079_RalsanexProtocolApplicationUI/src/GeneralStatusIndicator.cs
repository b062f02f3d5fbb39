/*
 * Base for status strips that show a clock sync icon, an error alarm injection icon and an
 * optional clock mode text label. Each icon lives in a PictureBoxIndex, which pairs its picture
 * box with the panel slot it should take. The view setters store the image or text, then add the
 * control at its slot when there is something to show, or remove it when the value is null or
 * empty. Subclasses choose the slots through the constructor and can add more icons the same way
 * via RefreshControl. Disposal runs through the FlowToolStripControl hook, which frees these icons
 * and then calls OnGeneralStatusIndicatorDispose once.
 */
#region Using Directives

using System;
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

#endregion

namespace Ralsanex.Protocol.Application.UI
{
    public abstract class GeneralStatusIndicator : FlowToolStripControl, IGeneralStatusIndicatorView
    {
        #region Nested Types

        /// <summary>
        /// Pairs a picture box with its requested panel slot. Because it is a struct, it is copied
        /// when passed to RefreshControl, which only reads it.
        /// </summary>
        protected struct PictureBoxIndex
        {
            #region Fields

            private System.Windows.Forms.PictureBox m_pictureBox;
            private int m_index;

            #endregion

            #region Properties

            public System.Windows.Forms.PictureBox PictureBox
            {
                get { return m_pictureBox; }
                set { m_pictureBox = value; }
            }

            public int Index
            {
                get { return m_index; }
                set { m_index = value; }
            }

            #endregion

            #region Constructors

            public PictureBoxIndex(System.Windows.Forms.PictureBox pictureBox, int index)
            {
                m_pictureBox = pictureBox;
                m_index = index;
            }

            #endregion
        }
        
        #endregion
        #region Fields

        private bool m_isDisposed;
        /// <summary>
        /// These fields stay non-readonly because the dispose hook assigns PictureBox through them,
        /// and the compiler rejects that on a readonly struct field.
        /// </summary>
        private PictureBoxIndex m_clockSyncIndicatorPictureBoxIndex;
        private PictureBoxIndex m_errorAlarmInjectionIndicatorPictureBoxIndex;
        private readonly Kernos.Windows.Controls.XLabel m_clockMode;
        #endregion

        #region Constructors

        /// <summary>
        /// Both indexes are panel slots passed to AddContent. The Datacom subclass passes 0 and 2
        /// and puts its own icon at 1.
        /// </summary>
        protected GeneralStatusIndicator( int clockSyncIndicatorIndex, int errorAlarmIndicatorIndex )
        {
            m_clockSyncIndicatorPictureBoxIndex = new PictureBoxIndex(new System.Windows.Forms.PictureBox(), clockSyncIndicatorIndex);
            m_errorAlarmInjectionIndicatorPictureBoxIndex = new PictureBoxIndex(new System.Windows.Forms.PictureBox(), errorAlarmIndicatorIndex);
            m_clockMode = new Kernos.Windows.Controls.XLabel();

            m_clockSyncIndicatorPictureBoxIndex.PictureBox.Size = new System.Drawing.Size(16, 16);
            m_clockSyncIndicatorPictureBoxIndex.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            m_clockSyncIndicatorPictureBoxIndex.PictureBox.BackColor = System.Drawing.Color.Transparent;

            m_errorAlarmInjectionIndicatorPictureBoxIndex.PictureBox.Size = new System.Drawing.Size(16, 16);
            m_errorAlarmInjectionIndicatorPictureBoxIndex.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            m_errorAlarmInjectionIndicatorPictureBoxIndex.PictureBox.BackColor = System.Drawing.Color.Transparent;

            m_clockMode.TextAlign = ContentAlignment.BottomLeft;
            // The 16-pixel minimum height matches ITEM_HEIGHT, while AutoSize lets the width
            // follow the text. A width change fires SizeChanged, which resizes the strip.
            m_clockMode.MinimumSize = new Size(0, 16);
            m_clockMode.AutoSize = true;
            m_clockMode.BackColor = System.Drawing.Color.Transparent;
            m_clockMode.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
        }

        #endregion


        #region Properties

        #region IGeneralStatusIndicatorView Members

        System.Drawing.Image IGeneralStatusIndicatorView.ClockSyncIndicatorIcon
        {
            set
            {
                m_clockSyncIndicatorPictureBoxIndex.PictureBox.Image = value;
                RefreshControl(m_clockSyncIndicatorPictureBoxIndex);
            }
        }

        string IGeneralStatusIndicatorView.ClockSyncMode
        {
            set 
            { 
                m_clockMode.Text = value;
                if (!String.IsNullOrEmpty(m_clockMode.Text))
                {
                    // The label uses the clock icon's slot. Whichever of the two is added last
                    // takes that slot, and the other moves one place along.
                    AddContent(m_clockMode, m_clockSyncIndicatorPictureBoxIndex.Index);
                }
                else
                {
                    RemoveContent(m_clockMode);
                }
            }
        }

        Image IGeneralStatusIndicatorView.ErrorAlarmInjectionIndicatorIcon
        {
            set
            {
                m_errorAlarmInjectionIndicatorPictureBoxIndex.PictureBox.Image = value;
                RefreshControl(m_errorAlarmInjectionIndicatorPictureBoxIndex);
            }
        }

        #endregion


        #endregion

        #region Methods

        /// <summary>
        /// Used for every icon: a non-null image shows the box at its slot, and null hides it. A
        /// box that is already shown keeps its place when its image is replaced, because AddContent
        /// skips controls it already holds.
        /// </summary>
        protected void RefreshControl(PictureBoxIndex pictureBoxIndex)
        {
            if (null != pictureBoxIndex.PictureBox.Image)
            {
                AddContent(pictureBoxIndex.PictureBox, pictureBoxIndex.Index);
            }
            else
            {
                RemoveContent(pictureBoxIndex.PictureBox);
            }
        }
        
        #endregion
        #region Overridden Methods

        protected sealed override void OnFlowToolStripControlDispose()
        {
            // Runs once. The subclass hook is called only after the two base boxes are freed and
            // nulled.
            if (!m_isDisposed)
            {
                m_clockSyncIndicatorPictureBoxIndex.PictureBox.Dispose();
                m_errorAlarmInjectionIndicatorPictureBoxIndex.PictureBox.Dispose();
                m_clockSyncIndicatorPictureBoxIndex.PictureBox = null;
                m_errorAlarmInjectionIndicatorPictureBoxIndex.PictureBox = null;
                OnGeneralStatusIndicatorDispose();
                m_isDisposed = true;
            }
        }

        protected virtual void OnGeneralStatusIndicatorDispose()
        {
        }

        #endregion
    }

}
