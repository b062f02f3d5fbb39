/*
 * Presents the signal-structure area of a decoupled SONET/DSN test, where each transmit and
 * receive column shows up to three mapping slots. The constructor fixes one TransmissionDirection,
 * and that value picks a layout for each column. OnTelecomAppConnectView sets the starting labels
 * and visibility. OnTelecomAppConnectModels subscribes two handlers to the Tx and Rx DSN/PDH setup
 * models and then calls the abstract hook for subclasses. Each handler then relabels its own
 * column whenever its setup model is delivered, using the mapping name resolved from the setup.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;



namespace Ralsanex.Protocol.Client.Telecom
{
	/// <summary>
	/// Presenter class for the <see cref="IDecoupledSignalStructureAreaView"/> view.
	/// </summary>
	[CoverageExcludeAttribute]
	internal abstract class SonetDsnDecoupledSignalStructureAreaPresenter : DecoupledSignalStructureAreaPresenter
	{
		/// <summary>
		/// Defines the line direction concerning SDH OH and DSN/PDH mapping.
		/// </summary>
		private readonly TransmissionDirection m_sonetPdhDirection;

		/// <summary>
		/// Gets the used <see cref="IDecoupledSignalStructureAreaView"/> view.
		/// </summary>
		private IDecoupledSignalStructureAreaView View { get; set; }

		/// <summary>
		/// Gets the used <see cref="ISonetDsnDecoupledSignalStructureAreaModelProvider"/>.
		/// </summary>
		private ISonetDsnDecoupledSignalStructureAreaModelProvider ModelProvider { get; set; }

        /// <summary>
		/// Called when connecting the view. Generally, this involves binding the values in the view to their corresponding data models.
		/// </summary>
		protected abstract void OnSonetDsnTelecomAppConnectModels();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The used <see cref="IDecoupledSignalStructureAreaView"/> view.</param>
        /// <param name="modelProvider">The used <see cref="ISonetDsnDecoupledSignalStructureAreaModelProvider"/>.</param>
        protected SonetDsnDecoupledSignalStructureAreaPresenter(IDecoupledSignalStructureAreaView view, ISonetDsnDecoupledSignalStructureAreaModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewActivationService viewActivationService, IViewItemPresenterFactory viewItemPresenterFactory, IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam, TransmissionDirection sonetPdhDirection)
			: base(view, modelProvider, modelDistributionManagerFactory, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam)
        {
            // Only these two are checked here; the other arguments go to the base constructor
            // unchecked by this class.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            
            // The view and model provider are kept so the connect steps and both setup handlers
            // can reach them later; the direction is readonly and never changes after
            // construction.
            View = view;
            ModelProvider = modelProvider;
			m_sonetPdhDirection = sonetPdhDirection;
        }

		/// <summary>
		/// Called when connecting the view.
		/// </summary>
		protected sealed override void OnTelecomAppConnectView()
		{
			// Necessary to set up mapping name
			if (m_sonetPdhDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx)
            {
                // With Tx direction, the Rx column starts with Pattern in slot 1 and slot 2
                // hidden, until the Rx setup handler runs.
                View.UseMapping2Rx = false;
                View.Mapping1RxText = Properties.LanguageResources.Pattern;
            }
				
			else if (m_sonetPdhDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx)
            {
                // With Rx direction, the Tx column starts with Pattern in slot 1 and slot 2
                // hidden.
                View.UseMapping2Tx = false;
                View.Mapping1TxText = Properties.LanguageResources.Pattern;
            }
            else
            {
                // Any other direction value labels slot 2 of both columns with Pattern and leaves
                // slot 1 untouched.
                View.Mapping2RxText = Properties.LanguageResources.Pattern;
                View.Mapping2TxText = Properties.LanguageResources.Pattern;
            }

            // Third slots start hidden in every case; a setup handler shows one again only when a
            // mapping name resolves in the layout that does not start at slot 1.
            View.UseMapping3Rx = false;
            View.UseMapping3Tx = false;
		}

		protected sealed override void OnTelecomAppConnectModels()
		{
            // Both setup models are registered at DeliveryRate.Instant, so a change to a setup
            // reaches its handler without a delayed delivery rate.
            ModelDistributionOrder.Add(Distribution
                                           .Of(ModelProvider.DsnPdhSetupTxID)
                                           .To(DsnPdhSetupTxReceivedHandler)
                                           .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution
                                           .Of(ModelProvider.DsnPdhSetupRxID)
                                           .To(DsnPdhRxSetupReceivedHandler)
                                           .At(DeliveryRate.Instant));

			// The subclass hook runs last, so its distributions are added after these two.
			OnSonetDsnTelecomAppConnectModels();
		}

        private void DsnPdhSetupTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Any delivered model that is not an IDbDsnPdhSetup, including null, raises an
            // ApplicationException instead of leaving the column half-updated.
            IDbDsnPdhSetup dsnPdhSetup = dataModel as IDbDsnPdhSetup;
            if (dsnPdhSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            // Only Editable or Readonly setups are shown; any other state hides and clears slots 2
            // and 3, and slot 1 keeps its text.
            if (dsnPdhSetup.State == ObjectState.Editable || dsnPdhSetup.State == ObjectState.Readonly)
            {
                if (m_sonetPdhDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx)
                {
                    // Rx direction puts the Tx mapping in slot 1. For example, a resolved name
                    // gives slot 1 = name and slot 2 = Pattern with slot 3 hidden. A null or empty
                    // name keeps Pattern in slot 1 and hides slot 2.
                    var validMappings = new ValidListReferenceDsnPdhMappings(false, false, ModelProvider.LayerAndMappingGlobalizationProcessor);
                    string mappingName = validMappings.GetString(dsnPdhSetup.Mapping.Value);
                    if (string.IsNullOrEmpty(mappingName))
                    {
                        View.Mapping1TxText = Properties.LanguageResources.Pattern;
                        View.UseMapping2Tx = false;
                    }
                    else
                    {
                        View.UseMapping2Tx = true;
                        View.Mapping1TxText = mappingName;
                        
                        View.UseMapping3Tx = false;
                        View.Mapping2TxText = Properties.LanguageResources.Pattern;
                    }
                }
                else
                {
                    // Other directions put the Tx mapping in slot 2, and the mapping list is built
                    // with true as its second argument. A resolved name gives slot 2 = name and
                    // slot 3 = Pattern, both shown. An empty name gives slot 2 = Pattern with slot
                    // 3 hidden.
                    View.UseMapping2Tx = true;
                    var validMappings = new ValidListReferenceDsnPdhMappings(false, true, ModelProvider.LayerAndMappingGlobalizationProcessor);
                    string mappingName = validMappings.GetString(dsnPdhSetup.Mapping.Value);
                    if (string.IsNullOrEmpty(mappingName))
                    {
                        View.Mapping2TxText = Properties.LanguageResources.Pattern;
                        View.UseMapping3Tx = false;
                    }
                    else
                    {
                        View.UseMapping3Tx = true;
                        View.Mapping2TxText = mappingName;

                        View.UseMapping2Tx = true;
                        View.Mapping3TxText = Properties.LanguageResources.Pattern;
                    }
                }
            }
            else
            {
                // Text is cleared as well as hidden, so no old mapping name shows if the slots
                // become visible again.
                View.UseMapping2Tx = false;
                View.Mapping2TxText = string.Empty;

                View.UseMapping3Tx = false;
                View.Mapping3TxText = string.Empty;
            }
        }



        /// <summary>
        /// Mirrors the Tx handler for the Rx column, with the directions swapped: here Tx direction
        /// puts the mapping in slot 1.
        /// </summary>
        private void DsnPdhRxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDsnPdhSetup dsnPdhSetup = dataModel as IDbDsnPdhSetup;
            if (dsnPdhSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            if (dsnPdhSetup.State == ObjectState.Editable || dsnPdhSetup.State == ObjectState.Readonly)
            {
				// With Tx direction, a resolved Rx mapping name takes slot 1 and moves Pattern to
				// slot 2. An empty name leaves Pattern in slot 1 and hides slot 2.
				if (m_sonetPdhDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx)
                {
                    var validMappings = new ValidListReferenceDsnPdhMappings(false, false, ModelProvider.LayerAndMappingGlobalizationProcessor);
                    string mappingName = validMappings.GetString(dsnPdhSetup.Mapping.Value);
                    if (string.IsNullOrEmpty(mappingName))
                    {
                        View.Mapping1RxText = Properties.LanguageResources.Pattern;
                        View.UseMapping2Rx = false;
                    }
                    else
                    {
                        View.UseMapping2Rx = true;
                        View.Mapping1RxText = mappingName;

                        View.UseMapping3Rx = false;
                        View.Mapping2RxText = Properties.LanguageResources.Pattern;
                    }
                }
                else
                {
                    // Rx and any other direction put the Rx mapping in slot 2, with Pattern in
                    // slot 3 when a name resolves. Otherwise Pattern goes in slot 2 and slot 3 is
                    // hidden.
                    View.UseMapping2Rx = true;
                    var validMappings = new ValidListReferenceDsnPdhMappings(false, true, ModelProvider.LayerAndMappingGlobalizationProcessor);
                    string mappingName = validMappings.GetString(dsnPdhSetup.Mapping.Value);
                    if (string.IsNullOrEmpty(mappingName))
                    {
                        View.Mapping2RxText = Properties.LanguageResources.Pattern;
                        View.UseMapping3Rx = false;
                    }
                    else
                    {
                        View.UseMapping3Rx = true;
                        View.Mapping2RxText = mappingName;

                        View.UseMapping2Rx = true;
                        View.Mapping3RxText = Properties.LanguageResources.Pattern;
                    }
                }
            }
            else
            {
                // Slot 1 is left as it was, while slots 2 and 3 are hidden and emptied.
                View.UseMapping2Rx = false;
                View.Mapping2RxText = string.Empty;

                View.UseMapping3Rx = false;
                View.Mapping3RxText = string.Empty;
            }
        }
    }
}
