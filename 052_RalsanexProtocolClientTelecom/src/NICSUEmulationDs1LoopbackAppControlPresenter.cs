/*
 * Binds the DS1 loopback control view to two model streams and to the loopback processor held by
 * the model provider. OnRegisterViewItemPresenter builds one item presenter per view element.
 * OnApplicationConnectModels subscribes to loopback data and to the DSN/PDH persistent settings.
 * Loopback data is pushed into those presenters and straight into the view. New settings only
 * raise a flag; OnEndShipmentDelivery then rebuilds the loop code list from them and reselects the
 * last received loop code id. Edits and button clicks go the other way, as writes or calls on
 * DbNICSUDs1LoopbackProcessor.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class NICSUEmulationDs1LoopbackAppControlPresenter : DbModelApplicationViewPresenter
    {
        #region Fields

        private readonly INICSUEmulationDs1LoopbackAppControlView   m_view;
        private readonly INICSUEmulationDs1LoopbackAppControlModelProvider  m_modelProvider;
        private readonly IDs1LoopbackFormGetterLayoutParam m_layoutParam;
        private IDbDataValidListViewItemPresenter<Ds1LoopbackMode>      m_modePresenter;
        private IDbDataValidListViewItemPresenter<Ds1LoopbackType>      m_typePresenter;
        private IDbDataValidListViewItemPresenter<LoopcodeId>   m_loopCodeIdPresenter;
        private IDbDataBoolListViewItemPresenter         m_statusPresenter;
        private IDbDataValueTextViewItemPresenter        m_loopUpPresenter;
        private IDbDataValueTextViewItemPresenter        m_loopDownPresenter;
        private IDbDataButtonViewItemPresenter           m_forceReleasePresenter;
        private IDbDataButtonViewItemPresenter           m_modifyLoopCodesPresenter;
        private IDbDataButtonViewItemPresenter           m_activatePresenter;
        private IDbDataButtonViewItemPresenter           m_releasePresenter;

        /// <summary>
        /// Last loopback object received, kept so OnEndShipmentDelivery can reselect its loop code
        /// id after the loop code list is rebuilt; it stays null until the first delivery.
        /// </summary>
        private IDbNICSUDs1Loopback		m_ds1Injection;
        private IDbDsnPdhPersistentSettings m_persistentSettings;
        /// <summary>
        /// Set by OnPersistentSettingsChange and cleared in OnEndShipmentDelivery once the loop
        /// code presenter has been rebuilt from the new settings.
        /// </summary>
        private bool m_isPersistentSettingsChanged;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Creates an instance of the <c>NICSUEmulationDs1LoopbackAppControlPresenter</c> object.
        /// </summary>
        public NICSUEmulationDs1LoopbackAppControlPresenter(INICSUEmulationDs1LoopbackAppControlView view,
                                                     INICSUEmulationDs1LoopbackAppControlModelProvider modelProvider,
                                                     IDs1LoopbackFormGetterLayoutParam layoutParam,
                                                     IModelDistributionManagerFactory modelDistributionManager,
                                                     IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The base constructor also receives the view, but this class keeps its own typed
            // reference, so the three arguments used here must be non-null.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        #endregion Constructors

        #region Methods

        #region ApplicationViewPresenter overrides

        /// <see cref="ApplicationViewPresenter.OnRegisterViewItemPresenter()">
        protected override void OnRegisterViewItemPresenter()
        {
            // The choices come from the fixed Ds1LoopbackMode reference list, and a user selection
            // is handed to OnModeChanged, which writes it to the processor.
            m_modePresenter = 
                ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1LoopbackMode>(m_view.Mode, (new ValidListReferenceDs1LoopbackMode()).ReferenceList, OnModeChanged);
            RegisterViewItemPresenter(m_modePresenter);
            m_typePresenter = 
                ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1LoopbackType>(m_view.Type, (new ValidListReferenceDs1LoopbackType()).ReferenceList, OnTypeChanged);
            RegisterViewItemPresenter(m_typePresenter);
            m_loopUpPresenter = ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(m_view.LoopUp);
            RegisterViewItemPresenter(m_loopUpPresenter);
            m_loopDownPresenter = ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(m_view.LoopDown);
            RegisterViewItemPresenter(m_loopDownPresenter);
            // The bool status is shown as a list entry: true displays the LoopbackActive text and
            // false displays the NoLoopback text.
            m_statusPresenter = ViewItemPresenterFactory.CreateDbDataBoolListViewItemPresenter(m_view.Status, new KeyValuePair<bool, string>[]
            { 
            	new KeyValuePair<bool, string>(true, LanguageResources.LoopbackActive),
                new KeyValuePair<bool, string>(false, LanguageResources.NoLoopback) });
            RegisterViewItemPresenter(m_statusPresenter);

			// The loop code presenter is connected here directly rather than registered, so this
			// class connects and disconnects it itself. Until settings arrive it uses the
			// reference list built by the parameterless constructor.
			ValidListReference<LoopcodeId> loopCodeIdList = new ValidListReferenceLoopcodeId();
			m_loopCodeIdPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<LoopcodeId>(m_view.LoopCode, loopCodeIdList.ReferenceList, OnLoopcodeIdChanged);
			m_loopCodeIdPresenter.ConnectView();

			m_modifyLoopCodesPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.ModifyLoopCodes, OnModifyLoopcodeButtonClick);
			RegisterViewItemPresenter(m_modifyLoopCodesPresenter);
            m_forceReleasePresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.ForceRelease, OnForceReleaseButtonClick);
            RegisterViewItemPresenter(m_forceReleasePresenter);
            m_activatePresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.Activate, OnActivateButtonClick);
            RegisterViewItemPresenter(m_activatePresenter);
            m_releasePresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.Release, OnReleaseButtonClick);
            RegisterViewItemPresenter(m_releasePresenter);
        }

        /// <see cref="ApplicationViewPresenter.OnApplicationConnectModels()">
        protected override void OnApplicationConnectModels()
        {
            // Both subscriptions use instant delivery; loopback data goes to OnDs1InjectionHandler
            // and settings go to OnPersistentSettingsChange.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DbNICSUDs1LoopbackID).To(OnDs1InjectionHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhPersistentSettingsID).To(OnPersistentSettingsChange).At(DeliveryRate.Instant));
        }

        protected sealed override void OnEndShipmentDelivery()
        {
            // The list is rebuilt only when settings arrived since the last delivery ended. Its
            // entries then come from the configured Loopcodes in m_persistentSettings instead of
            // the default list.
            if (m_isPersistentSettingsChanged)
            {
    			// The old presenter is disconnected first so that two presenters are never
    			// connected to the same LoopCode view item at once.
    			if (m_loopCodeIdPresenter != null && m_loopCodeIdPresenter.IsViewConnected) m_loopCodeIdPresenter.DisconnectView();
    			m_loopCodeIdPresenter = 
    				ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<LoopcodeId>(m_view.LoopCode, 
    						new ValidListReferenceLoopcodeId(m_persistentSettings.Loopcodes.Value).ReferenceList, OnLoopcodeIdChanged);
    			m_loopCodeIdPresenter.ConnectView();

                m_isPersistentSettingsChanged = false;
            }
            
            // Runs after any rebuild so the selection is applied to the current list; it is
            // skipped until loopback data has been received.
            if (m_ds1Injection != null)
            {
                m_loopCodeIdPresenter.SetDbData(m_ds1Injection.Ds1LoopcodeId);
            }
        }

        /// <see cref="ApplicationViewPresenter.OnApplicationDisconnectView()">
        protected override void OnApplicationDisconnectView()
        {
            // Only the loop code presenter was connected by this class, so it is the only one
            // disconnected here before all references are dropped.
            m_modePresenter = null;
            m_typePresenter = null;
            if (m_loopCodeIdPresenter != null && m_loopCodeIdPresenter.IsViewConnected) m_loopCodeIdPresenter.DisconnectView();
            m_loopCodeIdPresenter = null;
            m_statusPresenter = null;
            m_loopUpPresenter = null;
            m_loopDownPresenter = null;
            m_forceReleasePresenter = null;
            m_modifyLoopCodesPresenter = null;
            m_activatePresenter = null;
            m_releasePresenter = null;
        }

        # region Reception

        /// <summary>
        /// Handles the ds1 loopback injections received.
        /// </summary>
        /// <param name="id">The model id.</param>
        /// <param name="data">The data received.</param>
        private void OnDs1InjectionHandler(IModelID id, IDbObject data)
        {
            IDbNICSUDs1Loopback ds1Loopback = data as IDbNICSUDs1Loopback;
			m_ds1Injection = ds1Loopback;

            // Rejects any delivered object that is not an IDbNICSUDs1Loopback with an
            // ApplicationException, before any presenter is touched.
            Guard.ThrowIfTrue(ds1Loopback == null, 
                              new ApplicationException("dataModel must be of type IDbNICSUDs1Loopback"));

            m_modePresenter.SetDbData(ds1Loopback.Ds1LoopbackMode);
            m_typePresenter.SetDbData(ds1Loopback.Ds1LoopbackType);
            m_loopDownPresenter.SetDbData(ds1Loopback.Ds1DownCode);
            m_loopUpPresenter.SetDbData(ds1Loopback.Ds1UpCode);
            m_statusPresenter.SetDbData(ds1Loopback.LoopbackActiveStatus);

            // Besides the bound items, the view receives the raw mode value and active flag
            // through its own setters.
            m_view.SetMode(ds1Loopback.Ds1LoopbackMode.Value);
            m_view.SetLoopbackActive(ds1Loopback.LoopbackActiveStatus.Value);
            // The status icon follows the active flag: true shows the loopback-active icon, false
            // the no-loopback icon.
            if (ds1Loopback.LoopbackActiveStatus.Value)
            {
                m_view.SetStatusIcon = Resources.LoopbackActive25x25Icon;
            }
            else
            {
                m_view.SetStatusIcon = Resources.NoLoopback25x25Icon;
            }
        }

		/// <summary>
		/// Each list edit is written straight to the matching processor property; the loop code
		/// handler below does the same for Ds1LoopcodeId.
		/// </summary>
		private void OnModeChanged(Ds1LoopbackMode args)
		{
			m_modelProvider.DbNICSUDs1LoopbackProcessor.Ds1LoopbackMode = args;
		}

		private void OnTypeChanged(Ds1LoopbackType args)
		{
			m_modelProvider.DbNICSUDs1LoopbackProcessor.Ds1LoopbackType = args;
		}

		private void OnLoopcodeIdChanged(LoopcodeId value)
		{
			m_modelProvider.DbNICSUDs1LoopbackProcessor.Ds1LoopcodeId = value;
		}

		/// <summary>
		/// Only stores the settings and sets the flag; the loop code list is rebuilt later, in
		/// OnEndShipmentDelivery.
		/// </summary>
		private void OnPersistentSettingsChange(IModelID id, IDbObject data)
		{
			m_persistentSettings = data as IDbDsnPdhPersistentSettings;
			Guard.ThrowIfTrue(m_persistentSettings == null, new ApplicationException("dataModel must be of type IDbDsnPdhPersistentSettings"));

			m_isPersistentSettingsChanged = true;
		}       
        #endregion Reception

        #region Event handlers

		/// <summary>
		/// Opens the loop code configuration form supplied by the layout parameter as a dialog.
		/// </summary>
		private void OnModifyLoopcodeButtonClick()
		{
			m_layoutParam.Ds1LoopCodeConfigForm.ShowDialog();
		}
		
        /// <summary>
        /// Each of the three action buttons triggers one processor call: forced release, activate
        /// or release.
        /// </summary>
        private void OnForceReleaseButtonClick()
        {
            m_modelProvider.DbNICSUDs1LoopbackProcessor.ForcedLoopbackRelease(); 
        }

        private void OnActivateButtonClick()
        {
            m_modelProvider.DbNICSUDs1LoopbackProcessor.Activate(); 
        }

        private void OnReleaseButtonClick()
        {
            m_modelProvider.DbNICSUDs1LoopbackProcessor.Release(); 
        }

       #endregion Event handlers

        #endregion ApplicationViewPresenter overrides

        #endregion Methods
    }
}
