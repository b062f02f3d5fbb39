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
	public class LopGlobalErrorAlarmInjectionLayerConfigurationPresenter : GlobalErrorAlarmInjectionLayerConfigurationPresenter
	{
		#region Private Properties

		/// <summary>
		/// Kept beside the base class's own copy so this class can reach the view-specific items
		/// such as AlarmDefectViewItem and ErrorDefectViewItem.
		/// </summary>
		private Ralsanex.Protocol.Application.Core.IGlobalErrorAlarmInjectionLayerConfigurationView View { get; set; }
		private ILopGlobalErrorAlarmInjectionLayerConfigurationModelProvider ModelProvider { get; set; }
		private Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbLpInjectionCtrl LopInjectionProcessor { get; set; }
		/// <summary>
		/// Holds Other only until the constructor overwrites it from the layout parameter, so the
		/// valid lists are always built for the transmit mode.
		/// </summary>
		private readonly SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

		#endregion Private Properties

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="view">Global error alarm injection layer configuration view.</param>
		public LopGlobalErrorAlarmInjectionLayerConfigurationPresenter(IGlobalErrorAlarmInjectionLayerConfigurationView view, ILopGlobalErrorAlarmInjectionLayerConfigurationModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, ISonetSdhModeTxLayoutParam layoutParam)
			: base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
			// Checked here as well as in the base so that a null argument fails before any
			// property of this class is assigned.
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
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
			// The reference list depends on m_sonetSdhMode, so the mode must be set in the
			// constructor before the base calls this registration hook.
			m_alarmTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SdhLowPathAlarmType>(View.AlarmDefectViewItem, new ValidListReferenceSdhLowPathAlarmType(m_sonetSdhMode).ReferenceList, OnAlarmTypeChanged);
			// Both presenters link the same defect label, so the label's state follows whichever
			// list is active.
			m_alarmTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

			m_errorTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SdhLowPathErrorType>(View.ErrorDefectViewItem, new ValidListReferenceSdhLowPathErrorType(m_sonetSdhMode).ReferenceList, OnErrorTypeChanged);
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
			LopInjectionProcessor = ModelProvider.LopInjectionOperation;

			ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopInjectionID).At(DeliveryRate.Instant).To(OnLopInjectionReceivedHandler));
		}

		protected sealed override void OnBaseDisconnectModels()
		{
		}

		protected override IDbBaseInjectionCtrl GetBaseInjectionProcessor()
		{
			return LopInjectionProcessor;
		}

		/// <summary>
		/// Only Readonly or Editable data updates the lists; any other state leaves the previous
		/// lists and visibility unchanged.
		/// </summary>
		protected sealed override void OnUpdateAlarmErrorTypeList(IDbBaseInjection data)
		{
			IDbLpInjection tf = data as IDbLpInjection;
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
					// Only one list is hidden here and the other is never made visible again in
					// this class, so showing it is left to the base.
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

		private void OnLopInjectionReceivedHandler(IModelID id, IDbObject data)
		{
			var retVal = data as IDbLpInjection;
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
		private void OnErrorTypeChanged(SdhLowPathErrorType value)
		{
			if ((m_automatedErrorTypeDbData != null) && (m_automatedErrorTypeDbData.AvailableList.Contains(value)))
			{
				LopInjectionProcessor.AutomatedErrorType = value;
			}

			if ((m_manualErrorTypeDbData != null) && (m_manualErrorTypeDbData.AvailableList.Contains(value)))
			{
				LopInjectionProcessor.ManualErrorType = value;
			}
		}
		/// <summary>
		/// Written without a null check, so this relies on OnBaseConnectModels having set the
		/// processor before any selection is made.
		/// </summary>
		private void OnAlarmTypeChanged(SdhLowPathAlarmType value)
		{
			LopInjectionProcessor.AlarmType = value;
		}

		#region - Private Members -
		/// <summary>
		/// Lop alarm types view item presenter.
		/// </summary>
		private IDbDataValidListViewItemPresenter<SdhLowPathAlarmType> m_alarmTypeViewItemPresenter;

		/// <summary>
		/// Lop error types view item presenter.
		/// </summary>
		private IDbDataValidListViewItemPresenter<SdhLowPathErrorType> m_errorTypeViewItemPresenter;

		/// <summary>
		/// The automated error type DB data list retreive during model connected.
		/// </summary>
		private IDbDataValidList<SdhLowPathErrorType> m_automatedErrorTypeDbData;

		/// <summary>
		/// The manual error type DB data list retreive during model connected.
		/// </summary>
		private IDbDataValidList<SdhLowPathErrorType> m_manualErrorTypeDbData;

		#endregion -----------------
	}
}
