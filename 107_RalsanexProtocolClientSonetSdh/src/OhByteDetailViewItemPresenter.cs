/*
 * Presenter that drives an overhead byte display view item through the base ViewItemPresenter,
 * setting the byte name shown on it and whether it is shown at all.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class OhByteDetailViewItemPresenter : ViewItemPresenter<IOhByteDisplayViewItem>
    {
        public OhByteDetailViewItemPresenter(IOhByteDisplayViewItem viewItem, IUserInputBlocker userInputBlocker)
            : base(viewItem, userInputBlocker)
        {
        }

        #region Public Methods

        public void SetByte(byte value, String byteName)
        {
            ViewItem.ByteValue = string.Empty;
            ViewItem.ByteName = byteName;
        }

        /// <summary>
        /// Visibility is passed straight through to the view item, which for OhByteDisplayViewItem
        /// sets the control's Visible.
        /// </summary>
        public void SetVisibility(bool visible)
        {
            ViewItem.Visible = visible;
        }
        #endregion
    }
}
