using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	/// <summary>
	/// Global error alarm injection layer configuration concrete presenter.
	/// </summary>
	public class LopTcmGlobalErrorAlarmInjectionLayerConfigurationPresenter : GlobalErrorAlarmInjectionLayerConfigurationPresenter
	{
		#region Private Properties

		/// <summary>
		/// Kept beside the base class's own copy so this class can reach the view-specific items
		/// such as AlarmDefectViewItem and ErrorDefectViewItem.
		/// </summary>
		private Ralsanex.Protocol.Application.Core.IGlobalErrorAlarmInjectionLayerConfigurationView View { get; set; }
		private ILopTcmGlobalErrorAlarmInjectionLayerConfigurationModelProvider ModelProvider { get; set; }
		private Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbTcmInjectionTxCtrl LopTcmInjectionTxProcessor { get; set; }
		/// <summary>
		/// Holds Other only until the constructor overwrites it from the layout parameter, so the
		/// TCM lists are always built for the transmit mode.
		/// </summary>
		private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

		#endregion Private Properties

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="view">Global error alarm injection layer configuration view.</param>
		public LopTcmGlobalErrorAlarmInjectionLayerConfigurationPresenter(IGlobalErrorAlarmInjectionLayerConfigurationView view, ILopTcmGlobalErrorAlarmInjectionLayerConfigurationModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, ISonetSdhModeTxLayoutParam layoutParam)
			: base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			// Only this class needs the layout parameter, so the base constructor does not check
			// it.
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");

			View = view;
			ModelProvider = modelProvider;

			m_sonetSdhMode = layoutParam.SonetSdhModeTx;
		}

		#endregion Constructor
		#region BaseClass Override Implementation

		/// <summary>
		/// Call by base class when the visitor has to resgister all the view item presenters.
		/// </summary>
		protected sealed override void OnBaseRegisterViewItemPresenter()
		{
			// The TCM reference lists are asked for the low-order variant with HopLopType.Lop
			// together with the transmit mode.
			m_alarmTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TcmAlarmType>(View.AlarmDefectViewItem, new ValidListReferenceTcmAlarmType(m_sonetSdhMode, HopLopType.Lop).ReferenceList, OnAlarmTypeChanged);
			// Both presenters link the same defect label, so the label's state follows whichever
			// list is active.
			m_alarmTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

			m_errorTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TcmErrorType>(View.ErrorDefectViewItem, new ValidListReferenceTcmErrorType(m_sonetSdhMode, HopLopType.Lop).ReferenceList, OnErrorTypeChanged);
			m_errorTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

			RegisterViewItemPresenter(m_alarmTypeViewItemPresenter);
			RegisterViewItemPresenter(m_errorTypeViewItemPresenter);
		}

		/// <summary>
		/// Call by base class when the visitor has to connect its models.
		/// </summary>
		protected sealed override void OnBaseConnectModels()
		{
			// The transmit-side TCM processor is cached before the distribution order is added, so
			// the selection handlers already have a target when the first data arrives.
			LopTcmInjectionTxProcessor = ModelProvider.LopTcmInjectionTxOperation;

			ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopTcmInjectionTxID).At(DeliveryRate.Instant).To(OnLopTcmInjectionTxReceivedHandler));
		}

		protected sealed override void OnBaseDisconnectModels()
		{
		}

		protected override IDbBaseInjectionCtrl GetBaseInjectionProcessor()
		{
			return LopTcmInjectionTxProcessor;
		}

		/// <summary>
		/// Only Readonly or Editable TCM data updates the lists; any other state leaves the
		/// previous lists and visibility unchanged.
		/// </summary>
		protected sealed override void OnUpdateAlarmErrorTypeList(IDbBaseInjection data)
		{
			IDbTcmInjectionTx tf = data as IDbTcmInjectionTx;
			if (tf != null)
			{
				if ((tf.State == ObjectState.Readonly) || (tf.State == ObjectState.Editable))
				{
					// The automated and manual valid lists are kept so that OnErrorTypeChanged can
					// tell which of the two fields accepts a given value.
					m_automatedErrorTypeDbData = tf.AutomatedErrorType;
					m_manualErrorTypeDbData = tf.ManualErrorType;

					m_alarmTypeViewItemPresenter.SetDbData(tf.AlarmType);
					// The error list shown to the user is always filled from the manual list,
					// never from the automated one.
					m_errorTypeViewItemPresenter.SetDbData(tf.ManualErrorType);
					// Only the list that does not match the injection type is hidden; making the
					// other one visible again is left to the base.
					if (GlobalInjectionType == GlobalInjectionType.Alarm)
					{
						View.ErrorDefectViewItem.Visible = false;
					}
					else
					{
						View.AlarmDefectViewItem.Visible = false;
					}
				}
			}
		}
		#endregion BaseClass Override Implementation
		#region ModelServices Handlers

		private void OnLopTcmInjectionTxReceivedHandler(IModelID id, IDbObject data)
		{
			var retVal = data as IDbTcmInjectionTx;
			if (retVal != null)
			{
				UpdateBaseInjectionContent(retVal);
			}
		}

		#endregion ModelServices Handlers

		/// <summary>
		/// A value found in both available lists is written to both the automated and the manual
		/// field; a value in neither list is dropped without any error.
		/// </summary>
		private void OnErrorTypeChanged(TcmErrorType value)
		{
			if ((m_automatedErrorTypeDbData != null) && (m_automatedErrorTypeDbData.AvailableList.Contains(value)))
			{
				LopTcmInjectionTxProcessor.AutomatedErrorType = value;
			}

			if ((m_manualErrorTypeDbData != null) && (m_manualErrorTypeDbData.AvailableList.Contains(value)))
			{
				LopTcmInjectionTxProcessor.ManualErrorType = value;
			}
		}
		/// <summary>
		/// Written without a null check, so this relies on OnBaseConnectModels having set the
		/// processor before any selection is made.
		/// </summary>
		private void OnAlarmTypeChanged(TcmAlarmType value)
		{
			LopTcmInjectionTxProcessor.AlarmType = value;
		}

		#region - Private Members -
		/// <summary>
		/// Lop alarm types view item presenter.
		/// </summary>
		private IDbDataValidListViewItemPresenter<TcmAlarmType> m_alarmTypeViewItemPresenter;

		/// <summary>
		/// Lop error types view item presenter.
		/// </summary>
		private IDbDataValidListViewItemPresenter<TcmErrorType> m_errorTypeViewItemPresenter;

		/// <summary>
		/// The automated error type DB data list retreive during model connected.
		/// </summary>
		private IDbDataValidList<TcmErrorType> m_automatedErrorTypeDbData;

		/// <summary>
		/// The manual error type DB data list retreive during model connected.
		/// </summary>
		private IDbDataValidList<TcmErrorType> m_manualErrorTypeDbData;

		#endregion -----------------

	}
}
