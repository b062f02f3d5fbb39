/*
 * Uses the shared SONET/DSn report presenter with direction Rx and adds one subscription, to the
 * Rx SONET/SDH setup. The mapping name from that setup goes into Rx slot 1. The inherited DSn/PDH
 * handlers then put the Rx DSn/PDH mapping in slot 2 and the Tx DSn/PDH mapping in Tx slot 1.
 */
using System ;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Framework.Ftb1.Ui;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.SonetSdh;



namespace Ralsanex.Protocol.Client.Telecom
{
	[CoverageExcludeAttribute]
	internal sealed class TxDsnRxSonetDsnDecoupledSignalStructureAreaReportPresenter : SonetDsnDecoupledSignalStructureAreaReportPresenter
	{
		/// <summary>
		/// These are separate from the base's private properties. This provider type exposes the Rx
		/// SONET/SDH setup ID.
		/// </summary>
		private IDecoupledSignalStructureAreaReportView View
		{
			get;
			set;
		}

		private ITxDsnRxSonetDsnDecoupledSignalStructureAreaReportModelProvider ModelProvider
		{
			get;
			set;
		}

		public TxDsnRxSonetDsnDecoupledSignalStructureAreaReportPresenter(IDecoupledSignalStructureAreaReportView view, ITxDsnRxSonetDsnDecoupledSignalStructureAreaReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelProvider, modelDistributionManagerFactory, viewItemPresenterFactory, Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			View = view;
			ModelProvider = modelProvider;
		}

		protected override void OnSonetDsnTelecomAppConnectModels()
		{
			// Only the Rx SONET/SDH setup is subscribed. Nothing in this class writes the Tx
			// slots.
			base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhRxSetupReceivedHandler).At(DeliveryRate.Instant));
		}

		/// <summary>
		/// An object that is not an IDbSonetSdhSetup throws. A setup in any state other than
		/// Editable or Readonly leaves the view unchanged.
		/// </summary>
		private void SonetSdhRxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			IDbSonetSdhSetup sonetSdhSetup = dataModel as IDbSonetSdhSetup;

			// Check if input parameters are valid.
			if(sonetSdhSetup == null)
			{
				throw new ApplicationException("The received ConnectorSetup object is null.");
			}

			if(sonetSdhSetup.State == ObjectState.Editable || sonetSdhSetup.State == ObjectState.Readonly)
			{
				var validList = new ValidListReferenceSonetSdhMappings();

				// Writes slot 1 only. Slots 2 and 3 belong to the base's Rx DSn/PDH handler.
				View.Mapping1RxText = validList.GetString(sonetSdhSetup.Mapping.Value);
			}
		}
	}
}
