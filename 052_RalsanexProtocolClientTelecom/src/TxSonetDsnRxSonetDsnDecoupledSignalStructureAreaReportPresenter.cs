/*
 * Uses the shared SONET/DSn report presenter with direction Both, so on each side the DSn/PDH
 * mapping lands in slot 2. It subscribes both SONET/SDH setups, and each one writes its mapping
 * name into slot 1 of its own side. At connect time, the base shows the pattern in slot 2 on both
 * sides until the DSn/PDH setups arrive.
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
	internal sealed class TxSonetDsnRxSonetDsnDecoupledSignalStructureAreaReportPresenter : SonetDsnDecoupledSignalStructureAreaReportPresenter
	{
		/// <summary>
		/// These are separate from the base's private properties. This provider type exposes both
		/// SONET/SDH setup IDs.
		/// </summary>
		private IDecoupledSignalStructureAreaReportView View
		{
			get;
			set;
		}

		private ITxSonetDsnRxSonetDsnDecoupledSignalStructureAreaReportModelProvider ModelProvider
		{
			get;
			set;
		}

		/// <summary>
		/// Both falls to the base's else branches, so slot 1 on each side stays free for SONET/SDH.
		/// </summary>
		public TxSonetDsnRxSonetDsnDecoupledSignalStructureAreaReportPresenter(IDecoupledSignalStructureAreaReportView view, ITxSonetDsnRxSonetDsnDecoupledSignalStructureAreaReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelProvider, modelDistributionManagerFactory, viewItemPresenterFactory, TransmissionDirection.Both)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			View = view;
			ModelProvider = modelProvider;
		}

		protected override void OnSonetDsnTelecomAppConnectModels()
		{
			// Tx and Rx each get their own handler, so an update on one side never rewrites the
			// other side.
			base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupTxID).To(SonetSdhTxSetupReceivedHandler).At(DeliveryRate.Instant));
			base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhRxSetupReceivedHandler).At(DeliveryRate.Instant));
		}

		/// <summary>
		/// Throws for an object that is not an IDbSonetSdhSetup. It ignores setups whose state is
		/// neither Editable nor Readonly.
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

				// Writes only Rx slot 1. Slots 2 and 3 are left to the base's Rx DSn/PDH handler.
				View.Mapping1RxText = validList.GetString(sonetSdhSetup.Mapping.Value);
			}
		}

		/// <summary>
		/// This is the Tx counterpart of the handler above, with the same type check and the same
		/// state filter.
		/// </summary>
		private void SonetSdhTxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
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

				// Writes only Tx slot 1. Slots 2 and 3 are left to the base's Tx DSn/PDH handler.
				View.Mapping1TxText = validList.GetString(sonetSdhSetup.Mapping.Value);
			}
		}
	}
}
