/*
 * Fills the Tx and Rx mapping slots 1 to 3 of the decoupled signal structure report view from
 * DSn/PDH setups. Each concrete subclass supplies a direction value. OnTelecomAppConnectView sets
 * the starting texts and visibility. OnTelecomAppConnectModels subscribes the two DSn/PDH setup
 * handlers and then calls the subclass hook, which adds its own SONET/SDH subscriptions. On each
 * side, the direction decides whether the DSn/PDH mapping takes slot 1 or slot 2. In slot 2 it
 * follows a SONET/SDH mapping that a subclass writes into slot 1.
 */
using System ;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Framework.Ftb1.Ui;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;



namespace Ralsanex.Protocol.Client.Telecom
{
	[CoverageExcludeAttribute]
	internal abstract class SonetDsnDecoupledSignalStructureAreaReportPresenter : DecoupledSignalStructureAreaReportPresenter
	{
		/// <summary>
		/// Sets where the DSn/PDH mapping goes on each side. On the Tx side, only Rx puts it in
		/// slot 1. On the Rx side, only Tx puts it in slot 1. Any other value, Both included, puts
		/// it in slot 2 on both sides.
		/// </summary>
		private readonly TransmissionDirection m_sonetPdhDirection;

		#region Properties implementating ISonetDsnDecoupledSignalStructureAreaReportView

		private IDecoupledSignalStructureAreaReportView View
		{
			get;
			set;
		}

		/// <summary>
		/// This is private, so each subclass stores its own more specific provider to reach its
		/// SONET/SDH setup IDs.
		/// </summary>
		private ISonetDsnDecoupledSignalStructureAreaReportModelProvider ModelProvider
		{
			get;
			set;
		}
		#endregion



		#region Constructors

		/// <summary>
		/// The base constructor runs before the guards below, so it receives view and modelProvider
		/// even when they are null.
		/// </summary>
		protected SonetDsnDecoupledSignalStructureAreaReportPresenter(IDecoupledSignalStructureAreaReportView view, ISonetDsnDecoupledSignalStructureAreaReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory, TransmissionDirection sonetPdhDirection)
			: base(view, modelProvider, modelDistributionManagerFactory, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			View = view;
			ModelProvider = modelProvider;

			m_sonetPdhDirection = sonetPdhDirection;
		}

		#endregion

		#region Private event handlers

		protected sealed override void OnTelecomAppConnectView()
		{
			// With Tx, the Rx side starts with only slot 1, which shows the pattern.
			if(m_sonetPdhDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx)
			{
				View.UseMapping2Rx = false;
				View.Mapping1RxText = LanguageResources.Pattern;

			}
			else if(m_sonetPdhDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx)
			{
				// With Rx, the Tx side starts with only slot 1, which shows the pattern.
				View.UseMapping2Tx = false;
				View.Mapping1TxText = LanguageResources.Pattern;
			}
			else
			{
				// With any other direction, slot 2 on both sides starts with the pattern.
				View.Mapping2RxText = LanguageResources.Pattern;
				View.Mapping2TxText = LanguageResources.Pattern;
			}
			// Slot 3 starts hidden in every case. A handler shows it only after a DSn/PDH mapping
			// has filled slot 2.
			View.UseMapping3Rx = false;
			View.UseMapping3Tx = false;
		}

		protected sealed override void OnTelecomAppConnectModels()
		{
			// Both DSn/PDH setups are always subscribed. The hook called after them adds only the
			// SONET/SDH setups that the subclass needs.
			base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupTxID).To(DsnPdhSetupTxReceivedHandler).At(DeliveryRate.Instant));
			base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupRxID).To(DsnPdhRxSetupReceivedHandler).At(DeliveryRate.Instant));

			OnSonetDsnTelecomAppConnectModels();
		}

		protected abstract void OnSonetDsnTelecomAppConnectModels();

		/// <summary>
		/// Rewrites the Tx slots from a DSn/PDH setup. Any object that is not an IDbDsnPdhSetup,
		/// null included, throws an ApplicationException.
		/// </summary>
		private void DsnPdhSetupTxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			IDbDsnPdhSetup dsnPdhSetup = dataModel as IDbDsnPdhSetup;

			// Check if input parameters are valid.
			if(dsnPdhSetup == null)
			{
				throw new ApplicationException("The received ConnectorSetup object is null.");
			}

			// Other states hide slots 2 and 3 and blank their text, and leave slot 1 as it was.
			if(dsnPdhSetup.State == ObjectState.Editable || dsnPdhSetup.State == ObjectState.Readonly)
			{
				// With direction Rx, the DSn/PDH mapping takes Tx slot 1 and the pattern moves to
				// slot 2.
				if(m_sonetPdhDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx)
				{
					var validList = new ValidListReferenceDsnPdhMappings(false,
																		 false,
																		 ModelProvider.LayerAndMappingGlobalizationProcessor);

					var mapping = validList.GetString(dsnPdhSetup.Mapping.Value);
					// When the lookup gives no string, slot 1 keeps the pattern and slot 2 is
					// hidden.
					if(string.IsNullOrEmpty(mapping))
					{
						View.Mapping1TxText = LanguageResources.Pattern;
						View.UseMapping2Tx = false;

					}
					else
					{
						View.UseMapping2Tx = true;
						View.Mapping1TxText = mapping;
						View.UseMapping3Tx = false;
						View.Mapping2TxText = LanguageResources.Pattern;
					}
				}
				else
				{
					// Slot 1 holds the SONET/SDH mapping here, so the DSn/PDH mapping goes in slot
					// 2. When the mapping is found, the pattern moves on to slot 3.
					View.UseMapping2Tx = true;
					var validList = new ValidListReferenceDsnPdhMappings(false,
																		 true,
																		 ModelProvider.LayerAndMappingGlobalizationProcessor);

					var mapping = validList.GetString(dsnPdhSetup.Mapping.Value);
					if(string.IsNullOrEmpty(mapping))
					{
						View.Mapping2TxText = LanguageResources.Pattern;
						View.UseMapping3Tx = false;
					}
					else
					{
						View.UseMapping3Tx = true;
						View.Mapping2TxText = mapping;
						View.UseMapping2Tx = true;
						View.Mapping3TxText = LanguageResources.Pattern;
					}
				}
			}
			else
			{
				View.UseMapping2Tx = false;
				View.Mapping2TxText = string.Empty;
				View.UseMapping3Tx = false;
				View.Mapping3TxText = string.Empty;
			}
		}

		/// <summary>
		/// Mirrors the Tx handler for the Rx slots. Here direction Tx is the case that puts the
		/// DSn/PDH mapping in slot 1.
		/// </summary>
		private void DsnPdhRxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			IDbDsnPdhSetup dsnPdhSetup = dataModel as IDbDsnPdhSetup;

			// Check if input parameters are valid.
			if(dsnPdhSetup == null)
			{
				throw new ApplicationException("The received ConnectorSetup object is null.");
			}

			if(dsnPdhSetup.State == ObjectState.Editable || dsnPdhSetup.State == ObjectState.Readonly)
			{
				if(m_sonetPdhDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx)
				{
					var validList = new ValidListReferenceDsnPdhMappings(false,
																		 false,
																		 ModelProvider.LayerAndMappingGlobalizationProcessor);

					var mapping = validList.GetString(dsnPdhSetup.Mapping.Value);
					if(string.IsNullOrEmpty(mapping))
					{
						View.Mapping1RxText = LanguageResources.Pattern;
						View.UseMapping2Rx = false;

					}
					else
					{
						View.UseMapping2Rx = true;
						View.Mapping1RxText = mapping;
						View.UseMapping3Rx = false;
						View.Mapping2RxText = LanguageResources.Pattern;
					}
				}
				else
				{
					View.UseMapping2Rx = true;
					var validList = new ValidListReferenceDsnPdhMappings(false,
																		 true,
																		 ModelProvider.LayerAndMappingGlobalizationProcessor);

					var mapping = validList.GetString(dsnPdhSetup.Mapping.Value);
					if(string.IsNullOrEmpty(mapping))
					{
						View.Mapping2RxText = LanguageResources.Pattern;
						View.UseMapping3Rx = false;
					}
					else
					{
						View.UseMapping3Rx = true;
						View.Mapping2RxText = mapping;
						View.UseMapping2Rx = true;
						View.Mapping3RxText = LanguageResources.Pattern;
					}
				}
			}
			else
			{
				View.UseMapping2Rx = false;
				View.Mapping2RxText = string.Empty;
				View.UseMapping3Rx = false;
				View.Mapping3RxText = string.Empty;
			}
		}
		#endregion
	}
}
