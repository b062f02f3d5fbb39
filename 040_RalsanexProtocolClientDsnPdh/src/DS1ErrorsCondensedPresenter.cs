/*
 * Feeds live DS1 receive error statistics into the framing-bit and CRC-6 rows of a DS1 errors
 * view. When view item presenters are registered, it creates one appendage presenter per row from
 * the view's items. When models are connected, it subscribes to the statistic model named by the
 * model provider. Each delivery pushes the matching error entry to each row's presenter. The two
 * presenter fields are set at registration and cleared at view disconnect, so a delivery only
 * works between those two points.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class DS1ErrorsCondensedPresenter : DbModelApplicationViewPresenter
	{
		#region Constructors
		/// <summary>
		/// The view is cast to IApplicationViewContent for the base class, so a view lacking that
		/// interface fails here with an InvalidCastException.
		/// </summary>
		public DS1ErrorsCondensedPresenter(IDS1ErrorsView view, IDS1ErrorsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) :
			base((IApplicationViewContent)view, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			View = view;
			ModelProvider = modelProvider;
		}
		#endregion

		#region Presenters
		/// <summary>
		/// Protected so the detailed subclass can configure the same row presenters after they are
		/// registered.
		/// </summary>
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_framingBitErrorPresenter;

		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_crc6ErrorPresenter;
		#endregion

		#region Properties
		protected IDS1ErrorsView View { get; set; }
		protected IDS1ErrorsModelProvider ModelProvider { get; set; }
		#endregion

		#region Virtual Method Overrides
		protected sealed override void OnRegisterViewItemPresenter()
		{
			m_framingBitErrorPresenter = base.ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FramingBitErrorViewItem);
			m_crc6ErrorPresenter = base.ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.Crc6ErrorViewItem);

			base.RegisterViewItemPresenter(m_framingBitErrorPresenter);
			base.RegisterViewItemPresenter(m_crc6ErrorPresenter);
		}

		protected sealed override void OnApplicationDisconnectView()
		{
			m_framingBitErrorPresenter = null;
			m_crc6ErrorPresenter = null;
		}

		protected sealed override void OnApplicationConnectModels()
		{
			// Deliveries of this model arrive one tick delayed, not at the moment the model
			// changes.
			base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1StatisticRxID).To(OnDs1StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
		}

		private void OnDs1StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// The cast throws if the distributed model is not an IDbDs1StatisticRx.
			IDbDs1StatisticRx ds1Stats = (IDbDs1StatisticRx)dataModel;
			// The error table is indexed by error type, and each row presenter gets only its own
			// entry.
			m_framingBitErrorPresenter.SetDbData(ds1Stats.Errors[Ds1ErrorType.Fbit]);
			m_crc6ErrorPresenter.SetDbData(ds1Stats.Errors[Ds1ErrorType.Crc6]);
		}
		#endregion
	}
}
