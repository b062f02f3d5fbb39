using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Manage the showing byte details
    /// </summary>
    public class OhByteDetailViewerManager
    {
        #region properties
        private IOhByteDisplayViewItem ViewItem
        {
            get;
            set;
        }

        private OhByteLayer OhByteLayer { get; set; }

        public OhByteDetailViewerHandler ViewerHandler { private get; set; }

        private IDbData<byte> Value { get; set; }
        
        #endregion

        #region constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="byteDisplayViewItem">OhByteButtonViewItem</param>
        /// <param name="layer">OhByteLayer</param>
        /// <param name="viewerHandler"> OhByteDetailViewerHandler</param>
        public OhByteDetailViewerManager(IOhByteDisplayViewItem byteDisplayViewItem, OhByteLayer layer, OhByteDetailViewerHandler viewerHandler)
        {
            // Layer is a value type and is not checked; only the item and the handler must be
            // non-null.
            Guard.ThrowIfParamNull(byteDisplayViewItem, "byteDisplayViewItem");
            Guard.ThrowIfParamNull(viewerHandler, "viewerHandler");

            ViewItem = byteDisplayViewItem;
            ViewerHandler = viewerHandler;

            // The manager subscribes to the item for its lifetime; nothing here unsubscribes.
            ViewItem.StatusChanged += ViewItem_StatusChanged;

            OhByteLayer = layer;
        }
        #endregion

        #region Show Info

        /// <summary>
        /// Set Value of byte OverHead
        /// </summary>
        /// <param name="value">DbData of Byte</param>
        public void SetValue(IDbData<byte> value)
        {
            Value = value;

            // A new value only refreshes the panel while the item's Status is set; otherwise it is
            // stored for the next status change.
            if (ViewItem.Status)
            {
                UpdateView();
            }
        }

        /// <summary>
        /// Public Updateview for changing status 
        /// </summary>
        public void UpdateView()
        {
            // Value is null until SetValue has been called, so a status change before that passes
            // null to the handler.
            ViewerHandler(ViewItem, OhByteLayer, Value, ViewItem.ByteName);
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Event handler for Status change of byte button
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">event argument</param>
        private void ViewItem_StatusChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        #endregion
    }

}
