/*
 * Runs the DS1 loopback panel by tying the view's send buttons, code text boxes and loopback-type
 * list to view item presenters, and by sending loop codes through the model provider's DS1
 * injection TX operation. Two model streams arrive with instant delivery: DS1 injection data fills
 * the up and down code boxes as zero-padded binary strings, and persistent settings only raise a
 * flag. At the end of each shipment, if that flag is set and injection data exists, the
 * loopback-type list is rebuilt from the stored loop codes. Result-form showing and closed events
 * disable and re-enable the send buttons, so those handlers are added on model connect and removed
 * on disconnect.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Presents IDs1LoopbackAppControlView.
    /// </summary>
    public class Ds1LoopbackAppControlPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Supplies the loop-up and loop-down result forms and the loop code config form that this
        /// presenter shows and listens to.
        /// </summary>
        private readonly IDs1LoopbackFormGetterLayoutParam m_layoutParam;
        private IDs1LoopbackModelProvider ModelProvider { get; set; }
        private IDs1LoopbackAppControlView View { get; set; }

        private IDbDataButtonViewItemPresenter m_sendLoopUpViewItemPresenter;
        private IDbDataButtonViewItemPresenter m_sendLoopDownViewItemPresenter;
        private IDbDataButtonViewItemPresenter m_modifyLoopCodesViewItemPresenter;

        private IDbDataValueTextViewItemPresenter m_loopUpCodeViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopDownCodeViewItemPresenter;

        /// <summary>
        /// Unlike the other five presenters, this one is never passed to RegisterViewItemPresenter;
        /// it is connected and disconnected by hand and replaced in OnEndShipmentDelivery.
        /// </summary>
        private IDbDataValidListViewItemPresenter<LoopcodeIdInjection> m_loopcodeTypeViewItemPresenter;

        /// <summary>
        /// Latest DS1 injection data; it stays null until the first delivery, and while it is null
        /// the list rebuild in OnEndShipmentDelivery is skipped.
        /// </summary>
        private IDbDs1Injection m_ds1Injection;
        private IDbDsnPdhPersistentSettings m_persistentSettings;
        /// <summary>
        /// Cleared only after a successful list rebuild, so settings that arrive before any
        /// injection data stay pending until injection data has arrived and a shipment ends.
        /// </summary>
        private Boolean m_isPersistentSettingsChanded = false;

        #region ctor dtor

        /// <summary>
        /// Constructor of AppControl.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="modelProvider"></param>
        /// <param name="modelDistributionManager"></param>
        /// <param name="viewItemPresenterFactory"></param>
        /// <param name="layoutParam"></param>
        public Ds1LoopbackAppControlPresenter(IDs1LoopbackAppControlView view, IDs1LoopbackModelProvider modelProvider,
                                              IModelDistributionManagerFactory modelDistributionManager,
                                              IViewItemPresenterFactory viewItemPresenterFactory,
                                              IDs1LoopbackFormGetterLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only view, model provider and layout param are checked here; the distribution
            // manager and presenter factory go to the base constructor as given.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            View = view;
            ModelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        #endregion ctor dtor
        #region IDs1LoopbackAppControlView

        /// <summary>
        /// Handles registering view item presenters.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_sendLoopUpViewItemPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.SendLoopUp,
                                                                                                         OnSendLoopUpCode);
            m_sendLoopDownViewItemPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(
                View.SendLoopDown, OnSendLoopDownCode);
            m_modifyLoopCodesViewItemPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(
                View.ModifyLoopcodes, OnModifyLoopcodeButtonClick);
            m_loopUpCodeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(
                View.LoopUpCode);
            m_loopDownCodeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(
                View.LoopDownCode);
            // The first list uses a default reference list and is connected right away because it
            // is not registered below; OnEndShipmentDelivery later swaps it for one built from the
            // persistent loop codes.
            m_loopcodeTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter
                <LoopcodeIdInjection>(View.LoopbackType,
                                      new ValidListReferenceLoopbackType().ReferenceList, OnLoopcodeTypeChanged);
            m_loopcodeTypeViewItemPresenter.ConnectView();

            RegisterViewItemPresenter(m_sendLoopUpViewItemPresenter);
            RegisterViewItemPresenter(m_sendLoopDownViewItemPresenter);
            RegisterViewItemPresenter(m_modifyLoopCodesViewItemPresenter);
            RegisterViewItemPresenter(m_loopUpCodeViewItemPresenter);
            RegisterViewItemPresenter(m_loopDownCodeViewItemPresenter);
        }

        /// <summary>
        /// Handles either "on connect model" or "on attach model" event from the parent view.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // Both subscriptions use instant delivery, so the handlers run on each change and
            // OnEndShipmentDelivery sees the result.
            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.Ds1InjectionTxID).To(OnDs1InjectionHandler).At(
                    DeliveryRate.Instant));
            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.DsnPdhPersistentSettingsID).To(OnPersistentSettingsChange).At(
                    DeliveryRate.Instant));
            
            //register events
            m_layoutParam.Ds1LoopDownResultForm.AppFormShowing +=
                Ds1LoopcodesResultFormAppFormShowing;
            m_layoutParam.Ds1LoopUpResultForm.AppFormShowing +=
                Ds1LoopcodesResultFormAppFormShowing;
            m_layoutParam.Ds1LoopDownResultForm.AppFormClosed +=
                Ds1LoopcodesResultFormAppFormClosed;
            m_layoutParam.Ds1LoopUpResultForm.AppFormClosed +=
                Ds1LoopcodesResultFormAppFormClosed;
            // The group box caption is formatted with the DS1 caption from the globalization
            // processor.
            View.LoopbackConfigLabel.Text = string.Format(LanguageResources.Ds1LoopbackCaption,
                                                            ModelProvider.LayerAndMappingGlobalizationProcessor.
                                                                Ds1Caption);
        }
        
        /// <summary>
        /// Handles either "on disconnect model" or "on detach model" event from the parent view.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            m_sendLoopUpViewItemPresenter = null;
            m_sendLoopDownViewItemPresenter = null;
            m_modifyLoopCodesViewItemPresenter = null;
            m_loopUpCodeViewItemPresenter = null;
            m_loopDownCodeViewItemPresenter = null;
            // The null check covers a disconnect when the list presenter was never created or was
            // already cleared.
            if (m_loopcodeTypeViewItemPresenter != null)
                m_loopcodeTypeViewItemPresenter.DisconnectView();
            m_loopcodeTypeViewItemPresenter = null;

            // These removals mirror the additions in OnApplicationConnectModels; without them a
            // later reconnect would attach each handler a second time.
            m_layoutParam.Ds1LoopDownResultForm.AppFormShowing -=
                Ds1LoopcodesResultFormAppFormShowing;
            m_layoutParam.Ds1LoopUpResultForm.AppFormShowing -=
                Ds1LoopcodesResultFormAppFormShowing;
            m_layoutParam.Ds1LoopDownResultForm.AppFormClosed -=
                Ds1LoopcodesResultFormAppFormClosed;
            m_layoutParam.Ds1LoopUpResultForm.AppFormClosed -=
                Ds1LoopcodesResultFormAppFormClosed;
        }

        /// <summary>
        /// Handles the end of shipment delivery.
        /// </summary>
        protected sealed override void OnEndShipmentDelivery()
        {
            // Rebuilds only when new settings came in and injection data exists to restore the
            // selection from.
            if (m_isPersistentSettingsChanded && m_ds1Injection != null)
            {
                // The old list presenter is disconnected first so that it stops driving the shared
                // combo box before the new one connects.
                m_loopcodeTypeViewItemPresenter.DisconnectView();
                m_loopcodeTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter
                    <LoopcodeIdInjection>(View.LoopbackType,
                                          new ValidListReferenceLoopbackType(m_persistentSettings.Loopcodes.Value).
                                              ReferenceList, OnLoopcodeTypeChanged);
                m_loopcodeTypeViewItemPresenter.ConnectView();

                // Restores the selected loopback type from the injection data, since the new list
                // starts with no value set.
                m_loopcodeTypeViewItemPresenter.SetDbData(m_ds1Injection.IblcLoopbackType);
                m_isPersistentSettingsChanded = false;
            }
        }

        #endregion IDs1LoopbackAppControlView
        #region "Private Methods"

        private void OnSendLoopUpCode()
        {
            // The direction must be set on the operation before IblcSendCodes is called; the
            // result dialog then opens, and its showing event disables both send buttons.
            ModelProvider.Ds1InjectionTxOperation.IblcLoopbackCode = IblcLoopbackCode.Up;
            ModelProvider.Ds1InjectionTxOperation.IblcSendCodes();
            m_layoutParam.Ds1LoopUpResultForm.ShowDialog();
        }

        private void OnSendLoopDownCode()
        {
            ModelProvider.Ds1InjectionTxOperation.IblcLoopbackCode = IblcLoopbackCode.Down;
            ModelProvider.Ds1InjectionTxOperation.IblcSendCodes();
            m_layoutParam.Ds1LoopDownResultForm.ShowDialog();
        }

        /// <summary>
        /// Writes the chosen loopback type straight to the TX operation; nothing else here reads it
        /// back.
        /// </summary>
        private void OnLoopcodeTypeChanged(LoopcodeIdInjection value)
        {
            ModelProvider.Ds1InjectionTxOperation.IblcLoopbackType = value;
        }

        /// <summary>
        /// Only the two send buttons are toggled; the modify button stays as it is.
        /// </summary>
        private void EnableSendLoopcodeControls(bool isEnabled)
        {
            View.SendLoopUp.Enabled = isEnabled;
            View.SendLoopDown.Enabled = isEnabled;
        }

        private void OnModifyLoopcodeButtonClick()
        {
            // Opens the loop code config form modally.
            m_layoutParam.Ds1LoopCodeConfigForm.ShowDialog();
        }

        #endregion "Private Methods"
        #region "Model Event Handlers"

        private void OnDs1InjectionHandler(IModelID id, IDbObject data)
        {
            m_ds1Injection = data as IDbDs1Injection;
            // Any payload that is not an IDbDs1Injection throws here rather than being ignored.
            Guard.ThrowIfTrue(m_ds1Injection == null, new ApplicationException("dataModel must be of type IDbDs1Injection"));
            if (m_ds1Injection != null)
            {
                // The code is written in base 2 and left-padded to the stored size, e.g. value 5
                // with size 8 gives "101" and then "00000101"; a longer value is left unchanged.
                // The same DbData object is then reused for the down code.
                DbData<String> loopbackCode = new DbData<string>(Convert.ToString(
                    m_ds1Injection.IblcLoopbackUpCode.Value, 2));
                loopbackCode.State = m_ds1Injection.IblcLoopbackUpCode.State;
                while (loopbackCode.Value.Length < m_ds1Injection.IblcLoopbackUpCodeSize.Value)
                    loopbackCode.Value = "0" + loopbackCode.Value;
                
                m_loopUpCodeViewItemPresenter.SetDbData(loopbackCode);

                loopbackCode.Value = Convert.ToString(m_ds1Injection.IblcLoopbackDownCode.Value, 2);
                loopbackCode.State = m_ds1Injection.IblcLoopbackDownCode.State;
                while (loopbackCode.Value.Length < m_ds1Injection.IblcLoopbackDownCodeSize.Value)
                    loopbackCode.Value = "0" + loopbackCode.Value;
                
                m_loopDownCodeViewItemPresenter.SetDbData(loopbackCode);

                // Both code boxes are disabled after each update, as they are in the designer.
                View.LoopDownCode.Enabled = false;
                View.LoopUpCode.Enabled = false;
            }
        }

        private void OnPersistentSettingsChange(IModelID id, IDbObject data)
        {
            // Only stores the settings and sets the flag; the list rebuild waits for
            // OnEndShipmentDelivery.
            m_persistentSettings = data as IDbDsnPdhPersistentSettings;
            Guard.ThrowIfTrue(m_persistentSettings == null, new ApplicationException("dataModel must be of type IDbDsnPdhPersistentSettings"));
            m_isPersistentSettingsChanded = true;
        }

        #endregion "Model Event Handlers"
        #region "Event Handlers"

        /// <summary>
        /// Either result form closing re-enables both send buttons.
        /// </summary>
        private void Ds1LoopcodesResultFormAppFormClosed(object sender, EventArgs e)
        {
            EnableSendLoopcodeControls(true);
        }

        /// <summary>
        /// Either result form showing disables both send buttons so that no second send starts
        /// while a result dialog is open.
        /// </summary>
        private void Ds1LoopcodesResultFormAppFormShowing(object sender, EventArgs e)
        {
            EnableSendLoopcodeControls(false);
        }

        #endregion "Event Handlers"
    }
}
