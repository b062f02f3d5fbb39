/*
 * Receive-side overhead presenters derive from this abstract base, which fills byte display items
 * and one of five detail panes from IDbData<byte> values. Subclasses register each display item in
 * ViewItemList with an index. Each Show...Detail method shows the pane for one byte type and hides
 * the other four, splits the byte into bit strings through GetBitString, and then reports the
 * item's index to the model provider's settings operation. SetByte writes a hex value or a dash
 * depending on the data state. The SonetSdhMode fixed at construction selects the lookup tables
 * used to decode V5 label bits and S1 sync status messages.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// OH Byte Base Rx Presenter class
    /// </summary>
    public abstract class OhBaseRxPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Fixed by the constructor and passed to the V5 signal label list and the S1 sync status
        /// message list, so the decoded texts follow the Sonet or Sdh mode.
        /// </summary>
        SonetSdhMode SonetSdhMode
        {
            get;
            set;
        }

        #region properties
        IOhRxView View
        {
            get;
            set;
        }

        IOhRxModelProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at -1 from the constructor; nothing in this class reads or changes it afterwards.
        /// </summary>
        protected int CurrentTimeslot { get; set; }

        /// <summary>
        /// Maps each display item to the index sent to SetViewedByteDetailIndex. Every
        /// Show...Detail method reads it with the indexer, so an item that no subclass added throws
        /// KeyNotFoundException, and by then the panes have already been switched and filled.
        /// </summary>
        protected Dictionary<IOhByteDisplayViewItem, int> ViewItemList { get; private set; }

        /// <summary>
        /// Formats raw byte values for SetByte using the MaskStrings.Hexadecimal2 mask.
        /// </summary>
        protected ValueTranslatorHexadecimal ValueTranslator { get; private set; }
        #endregion
        
        #region consturctor and virtual functions
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view">IOhRxView</param>
        /// <param name="modelProvider">IOHModelProvider</param>
        /// <param name="modelDistributionManager">IModelDistributionManagerFactory</param>
        /// <param name="viewItemPresenterFactory">IViewItemPresenterFactory</param>
        /// <param name="sonetSdhMode">Sonet or Sdh OH</param>
        protected OhBaseRxPresenter(IOhRxView view, 
                                    IOhRxModelProvider modelProvider, 
                                    IModelDistributionManagerFactory modelDistributionManager, 
                                    IViewItemPresenterFactory viewItemPresenterFactory,
                                    SonetSdhMode sonetSdhMode )
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only view and modelProvider are checked here; the two factories are passed straight
            // to the base constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
            CurrentTimeslot = -1;
            SonetSdhMode = sonetSdhMode;

            // Created empty; subclasses must add their items before any Show...Detail call for
            // those items.
            ViewItemList = new Dictionary<IOhByteDisplayViewItem, int>();

            ValueTranslator = new ValueTranslatorHexadecimal(MaskStrings.Hexadecimal2);
        }

        #endregion

        #region SetByte
        /// <summary>
        /// OhBaseRxPresenter does not have specific type of byteButton. 
        /// This function provide common function for when the data should be shown in UI
        /// </summary>
        /// <param name="control">ValueButton contorl</param>
        /// <param name="data">bytevalue</param>
        protected void SetByte(IOhByteDisplayViewItem control, IDbData<byte> data)
        {            
            // Editable and Readonly both show the translated value. Unavailable shows the dash
            // resource. Any other state leaves the control's text and visibility as they were.
            if (data.State == DataState.Editable || data.State == DataState.Readonly)
            {
                control.ByteValue = ValueTranslator.ValueToString(data.Value);
                control.Visible = true;
            }
            else if (data.State == DataState.Unavailable)
            {
                control.ByteValue = LanguageResources.Dash;
                control.Visible = true;
            }
        }
        #endregion

        #region Show Detail Info

        /// <summary>
        /// Show Generic Oh Byte Detail
        /// </summary>
        /// <param name="viewItem">IOhByteViewItem</param>
        /// <param name="layer">OhByteLayer</param>
        /// <param name="value">value of by</param>
        /// <param name="byteName">byte name</param>
        protected void ShowGenericOhByteDetail(IOhByteDisplayViewItem viewItem, OhByteLayer layer, IDbData<byte> value, string byteName)
        {
            // Exactly one of the five detail panes is left visible, and the pane is shown before
            // its fields are filled.
            View.GenericByteDetailViewItem.Visible = true;
            View.S1ByteDetailViewItem.Visible = false;
            View.G1ByteDetailViewItem.Visible = false;
            View.H1ByteDetailViewItem.Visible = false;
            View.V5ByteDetailViewItem.Visible = false;

            // All eight bits, starting at Bit1, go to the generic pane as one string.
            View.GenericByteDetailViewItem.SetByte(GetBitString(value, BitIdentifier.Bit1, 8));
            View.GenericByteDetailViewItem.SetByteName(byteName);
            View.GenericByteDetailViewItem.SetByteLayer(layer);
            // Runs last, after the pane holds the new bits, name and layer colour.
            ModelProvider.OhSettingsOperation.SetViewedByteDetailIndex(ViewItemList[viewItem]);
        }

        /// <summary>
        /// Get Bit String 
        /// </summary>
        /// <param name="value">value of by</param>
        /// <param name="bit">BitIdentifier</param>
        /// <param name="numberOfBitToShow">Number of bit that should be shown in UI</param>
        /// <returns>Bit values of OH Byte</returns>
        private static string GetBitString(IDbData<byte> value, BitIdentifier bit, int numberOfBitToShow)
        {
            // Any state other than Editable or Readonly yields the dash resource
            // instead of bits.
            if (value.State == DataState.Editable || value.State == DataState.Readonly)
            {
                // Renders numberOfBitToShow bits beginning at bit, so the string length follows
                // the count. For example, (Bit5, 3) gives the three V5 label bits.
                return BinaryValueTranslator.ValueToString(value.Value, bit, numberOfBitToShow);
            }
            else
            {
                return LanguageResources.Dash;
            }
        }

        /// <summary>
        /// Show V5OhByteDetail
        /// </summary>
        /// <param name="viewItem">IOhByteViewItem</param>
        /// <param name="layer">OhByteLayer</param>
        /// <param name="value">value</param>
        /// <param name="byteName">byte name</param>
        protected void ShowV5OhByteDetail(IOhByteDisplayViewItem viewItem, OhByteLayer layer, IDbData<byte> value, string byteName)
        {
            // The lookup list is built anew on every call for the current mode, even when the
            // value is unavailable and the list is never read.
            var vcLayersignalLabelList = new ValidListReferenceVtSignalLabel(SonetSdhMode);

            View.GenericByteDetailViewItem.Visible = false;
            View.S1ByteDetailViewItem.Visible = false;
            View.G1ByteDetailViewItem.Visible = false;
            View.H1ByteDetailViewItem.Visible = false;
            View.V5ByteDetailViewItem.Visible = true;

            // The V5 fields cover the byte as bits 1-2, 3, 4, 5-7 and 8, so every bit appears in
            // exactly one field.
            View.V5ByteDetailViewItem.SetBip2Bits(GetBitString(value, BitIdentifier.Bit1, 2));
            View.V5ByteDetailViewItem.SetReiBit(GetBitString(value, BitIdentifier.Bit3, 1));
            View.V5ByteDetailViewItem.SetRfiBit(GetBitString(value, BitIdentifier.Bit4, 1));
            // Held in a variable because the same string is both displayed and used as the lookup
            // key below.
            String labelBit = GetBitString(value, BitIdentifier.Bit5, 3);
            View.V5ByteDetailViewItem.SetLabelBits(labelBit);
            View.V5ByteDetailViewItem.SetRdi(GetBitString(value, BitIdentifier.Bit8, 1));
            View.V5ByteDetailViewItem.SetByteLayer(layer);

            // Any label string other than the literal "--" is used as a key into
            // StringReferenceList, so the indexer throws if that three-bit string has no entry.
            if (labelBit != "--")
            {
                View.V5ByteDetailViewItem.SetSignalLabel(vcLayersignalLabelList.StringReferenceList[labelBit]);
            }
            else
            {
                View.V5ByteDetailViewItem.SetSignalLabel("--");
            }

            ModelProvider.OhSettingsOperation.SetViewedByteDetailIndex(ViewItemList[viewItem]);
        }

        /// <summary>
        /// Show S1OhByteDetail
        /// </summary>
        /// <param name="viewItem">IOhByteViewItem</param>
        /// <param name="layer">OhByteLayer</param>
        /// <param name="value">value</param>
        /// <param name="byteName">byte name</param>
        protected void ShowS1OhByteDetail(IOhByteDisplayViewItem viewItem, OhByteLayer layer, IDbData<byte> value, string byteName)
        {
            // The sync status message table depends on SonetSdhMode, so the same four bits can
            // decode to different texts in the two modes.
            var syncStatusMessageList = new ValidListReferenceSyncStatusMessage(SonetSdhMode);

            View.GenericByteDetailViewItem.Visible = false;
            View.S1ByteDetailViewItem.Visible = true;
            View.G1ByteDetailViewItem.Visible = false;
            View.H1ByteDetailViewItem.Visible = false;
            View.V5ByteDetailViewItem.Visible = false;

            // Bits 1-4 are shown as the reserved field; bits 5-8 are handled separately below
            // because they also drive the decoded message.
            View.S1ByteDetailViewItem.SetResBits(GetBitString(value, BitIdentifier.Bit1, 4));
            View.S1ByteDetailViewItem.SetByteLayer(layer);

            // Four bits starting at Bit5 form the key into the sync status message list.
            String ssm = GetBitString(value, BitIdentifier.Bit5, 4);
            View.S1ByteDetailViewItem.SetSsmBits(ssm);

            if (ssm != "--")
            {
                // The indexer throws if the four-bit string has no entry in the list for this
                // mode.
                View.S1ByteDetailViewItem.SetDecodedMessage(syncStatusMessageList.StringReferenceList[ssm]);
            }
            else
            {
                View.S1ByteDetailViewItem.SetDecodedMessage("--");
            }

            ModelProvider.OhSettingsOperation.SetViewedByteDetailIndex(ViewItemList[viewItem]);
        }

        /// <summary>
        /// ShowG1OhByteDetail
        /// </summary>
        /// <param name="viewItem">IOhByteViewItem</param>
        /// <param name="layer">OhByteLayer</param>
        /// <param name="value">value</param>
        /// <param name="byteName">byte name</param>
        protected void ShowG1OhByteDetail(IOhByteDisplayViewItem viewItem, OhByteLayer layer, IDbData<byte> value, string byteName)
        {
            View.GenericByteDetailViewItem.Visible = false;
            View.S1ByteDetailViewItem.Visible = false;
            View.G1ByteDetailViewItem.Visible = true;
            View.H1ByteDetailViewItem.Visible = false;
            View.V5ByteDetailViewItem.Visible = false;

            // The G1 fields cover the byte as bits 1-4, 5-7 and 8.
            View.G1ByteDetailViewItem.SetReiBits(GetBitString(value, BitIdentifier.Bit1, 4));
            View.G1ByteDetailViewItem.SetRdiBits(GetBitString(value, BitIdentifier.Bit5, 3));
            View.G1ByteDetailViewItem.SetResBits(GetBitString(value, BitIdentifier.Bit8, 1));
            // The generic, G1 and H1 panes receive byteName; the S1 and V5 methods accept it but
            // do not pass it on.
            View.G1ByteDetailViewItem.SetByteName(byteName);
            View.G1ByteDetailViewItem.SetByteLayer(layer);

            ModelProvider.OhSettingsOperation.SetViewedByteDetailIndex(ViewItemList[viewItem]);
        }

        /// <summary>
        /// ShowH1OhByteDetail
        /// </summary>
        /// <param name="viewItem">IOhByteViewItem</param>
        /// <param name="layer">OhByteLayer</param>
        /// <param name="value">value</param>
        /// <param name="byteName">byte name</param>
        protected void ShowH1OhByteDetail(IOhByteDisplayViewItem viewItem, OhByteLayer layer, IDbData<byte> value, string byteName)
        {
            View.GenericByteDetailViewItem.Visible = false;
            View.S1ByteDetailViewItem.Visible = false;
            View.G1ByteDetailViewItem.Visible = false;
            View.H1ByteDetailViewItem.Visible = true;
            View.V5ByteDetailViewItem.Visible = false;

            // Only the two bits starting at Bit5 (bits 5-6) reach the H1 pane's SS Bits field; the
            // other six bits are not displayed.
            View.H1ByteDetailViewItem.SetSSBits(GetBitString(value, BitIdentifier.Bit5, 2));
            View.H1ByteDetailViewItem.SetByteName(byteName);
            View.H1ByteDetailViewItem.SetByteLayer(layer);

            ModelProvider.OhSettingsOperation.SetViewedByteDetailIndex(ViewItemList[viewItem]);
        }

        #endregion
    }
}
