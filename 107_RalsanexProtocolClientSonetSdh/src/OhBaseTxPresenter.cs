using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.SonetSdhTypes;
using Ralsanex.Protocol.Client.SonetSdh.Properties;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// OH Byte Base Tx Presenter class
    /// </summary>
    public abstract class OhBaseTxPresenter : DbModelApplicationViewPresenter
    {
        #region Properties
        IOhTxView View
        {
            get;
            set;
        }

        IOhTxModelProvider ModelProvider
        {
            get;
            set;
        }

        protected int CurrentTimeslot { get; set; }

        protected Dictionary<IOhByteButtonViewItem, int> ViewItemList { get; private set; }

        protected ValueTranslatorHexadecimal ValueTranslator { get; private set; }
        #endregion

        #region Constructor and virtual function

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view">IOhTxView</param>
        /// <param name="modelProvider">IOHModelProvider</param>
        /// <param name="modelDistributionManager">IModelDistributionManagerFactory</param>
        /// <param name="viewItemPresenterFactory">IViewItemPresenterFactory</param>
        protected OhBaseTxPresenter(IOhTxView view, 
                                    IOhTxModelProvider modelProvider, 
                                    IModelDistributionManagerFactory modelDistributionManager, 
                                    IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
            // -1 marks that no timeslot has been chosen yet.
            CurrentTimeslot = -1;

            // Two-digit hex mask, so a byte shows as e.g. 0A rather than A.
            ValueTranslator = new ValueTranslatorHexadecimal(MaskStrings.Hexadecimal2);
        }
        #endregion

        #region OhBaseTxPresenter functions
        /// <summary>
        /// OhBaseTxPresenter does not have specific type of byteButton. 
        /// This function provide common function for when the data should be shown in UI
        /// </summary>
        /// <param name="control">ValueButton contorl</param>
        /// <param name="data">bytevalue</param>
        protected void SetByte(IOhByteViewItem control, IDbData<byte> data)
        {
            //
            // Do Not Use IDbData.ValueString because this function may be called from other thread
            // In this case, owner of ValueString's (other thread) event queue will have overflow because calling ValueString getter will fire ValueString Event  
            //

            if (data.State == DataState.Editable ||
                data.State == DataState.Readonly)
            {
                // Reads data.Value and formats it here, not through ValueString, as the comment
                // above explains.
                control.ByteValue = ValueTranslator.ValueToString(data.Value);
                control.Visible = true;
            }
            else if (data.State == DataState.Unavailable)
            {
                // Any state other than the three handled leaves the control unchanged.
                control.ByteValue = LanguageResources.Dash;
                control.Visible = true;
            }
        }
        #endregion
    }
}
