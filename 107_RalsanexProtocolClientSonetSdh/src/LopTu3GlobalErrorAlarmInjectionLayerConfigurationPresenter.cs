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
	public class LopTu3GlobalErrorAlarmInjectionLayerConfigurationPresenter : GlobalErrorAlarmInjectionLayerConfigurationPresenter
	{
		#region Private Properties

		private Ralsanex.Protocol.Application.Core.IGlobalErrorAlarmInjectionLayerConfigurationView View { get; set; }
		private ILopTu3GlobalErrorAlarmInjectionLayerConfigurationModelProvider ModelProvider { get; set; }
		/// <summary>
		/// Typed as the generic path injection control, so the TU-3 path uses the SdhPath alarm and
		/// error enums instead of the low-path ones.
		/// </summary>
		private Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbBasePathInjectionCtrl LopTu3InjectionProcessor { get; set; }

		#endregion Private Properties

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="view">Global error alarm injection layer configuration view.</param>
		public LopTu3GlobalErrorAlarmInjectionLayerConfigurationPresenter(IGlobalErrorAlarmInjectionLayerConfigurationView view, ILopTu3GlobalErrorAlarmInjectionLayerConfigurationModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
			: base (view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			View = view;
			ModelProvider = modelProvider;
		}

		#endregion Constructor
		#region BaseClass Override Implementation

		/// <summary>
		/// Call by base class when the visitor has to resgister all the view item presenters.
		/// </summary>
		protected sealed override void OnBaseRegisterViewItemPresenter()
		{
			// The mode is fixed to SonetSdhMode.Sdh for TU-3 rather than taken from the transmit
			// layout.
			m_alarmTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SdhPathAlarmType>(View.AlarmDefectViewItem, new ValidListReferenceSdhPathTu3AlarmType(SonetSdhMode.Sdh).ReferenceList, OnAlarmTypeChanged);
			// Both presenters link the same defect label, so the label's state follows whichever
			// list is active.
			m_alarmTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

			m_errorTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SdhPathErrorType>(View.ErrorDefectViewItem, new ValidListReferenceSdhPathTu3ErrorType(SonetSdhMode.Sdh).ReferenceList, OnErrorTypeChanged);
			m_errorTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

			RegisterViewItemPresenter(m_alarmTypeViewItemPresenter);
			RegisterViewItemPresenter(m_errorTypeViewItemPresenter);
		}

		/// <summary>
		/// Call by base class when the visitor has to connect its models.
		/// </summary>
		protected sealed override void OnBaseConnectModels()
		{
			// The processor is cached before the distribution order is added, so the selection
			// handlers already have a target when the first data arrives.
			LopTu3InjectionProcessor = ModelProvider.LopTu3InjectionOperation;

			ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopTu3InjectionID).At(DeliveryRate.Instant).To(OnLopTu3InjectionReceivedHandler));
		}

		protected sealed override void OnBaseDisconnectModels()
		{
		}

		protected override IDbBaseInjectionCtrl GetBaseInjectionProcessor()
		{
			return LopTu3InjectionProcessor;
		}

		/// <summary>
		/// Only Readonly or Editable path data updates the lists; any other state leaves the
		/// previous lists and visibility unchanged.
		/// </summary>
		protected sealed override void OnUpdateAlarmErrorTypeList(IDbBaseInjection data)
		{
			IDbBasePathInjection tf = data as IDbBasePathInjection;
			if (tf != null)
			{
				if ((tf.State == ObjectState.Readonly) || (tf.State == ObjectState.Editable))
				{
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

		private void OnLopTu3InjectionReceivedHandler(IModelID id, IDbObject data)
		{
			var retVal = data as IDbBasePathInjection;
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
		private void OnErrorTypeChanged(SdhPathErrorType value)
		{
			if ((m_automatedErrorTypeDbData != null) && (m_automatedErrorTypeDbData.AvailableList.Contains(value)))
			{
				LopTu3InjectionProcessor.AutomatedErrorType = value;
			}

			if ((m_manualErrorTypeDbData != null) && (m_manualErrorTypeDbData.AvailableList.Contains(value)))
			{
				LopTu3InjectionProcessor.ManualErrorType = value;
			}
		}

		/// <summary>
		/// Written without a null check, so this relies on OnBaseConnectModels having set the
		/// processor before any selection is made.
		/// </summary>
		private void OnAlarmTypeChanged(SdhPathAlarmType value)
		{
			LopTu3InjectionProcessor.AlarmType = value;
		}

		#region - Private Members -
		/// <summary>
		/// Lop alarm types view item presenter.
		/// </summary>
		private IDbDataValidListViewItemPresenter<SdhPathAlarmType> m_alarmTypeViewItemPresenter;

		/// <summary>
		/// Lop error types view item presenter.
		/// </summary>
		private IDbDataValidListViewItemPresenter<SdhPathErrorType> m_errorTypeViewItemPresenter;

		/// <summary>
		/// The automated error type DB data list retreive during model connected.
		/// </summary>
		private IDbDataValidList<SdhPathErrorType> m_automatedErrorTypeDbData;

		/// <summary>
		/// The manual error type DB data list retreive during model connected.
		/// </summary>
		private IDbDataValidList<SdhPathErrorType> m_manualErrorTypeDbData;

		#endregion -----------------
	}
}
