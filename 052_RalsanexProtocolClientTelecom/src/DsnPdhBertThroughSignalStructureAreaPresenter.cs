namespace Ralsanex.Protocol.Client.Telecom
{
	using System;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Protocol.Application.Framework;
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Client.DsnPdh;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
	using Ralsanex.Protocol.Instrument.TFDsnTypes;
	using Ralsanex.Protocol.Client.Telecom.Properties;
	
	/// <summary>
	///   Class is used for setting centralized Mappings display
	/// </summary>
	[CoverageExcludeAttribute]
	internal sealed class DsnPdhBertThroughSignalStructureAreaPresenter : ThroughSignalStructureAreaPresenter
	{
		#region Private Declarations

        /// <summary>
		///   Stores the valid list of Mappings
		/// </summary>
		private ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;
        #endregion

		#region Constructor / Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DsnPdhBertThroughSignalStructureAreaPresenter" /> class.
		/// </summary>
		/// <exception cref="ArgumentNullException">If any of the parameters is null.</exception>
		/// <param name="view">Presenter's view.</param>
		/// <param name="modelProvider">view's model provider</param>
		/// <param name="modelDistributionManager">Manager pritalia the distribution of the dataModels</param>
		/// <param name="viewActivationService">Manages view activation and deactivation</param>
		/// <param name="viewItemPresenterFactory">Object which creates view items presenter</param>
        /// <param name="modifyStructureFormGetterLayoutParam">Modify structure form getter layout param.</param>
		public DsnPdhBertThroughSignalStructureAreaPresenter(
            IThroughSignalStructureAreaView view,
            IDsnPdhBertThroughSignalStructureAreaModelProvider modelProvider,
			IModelDistributionManagerFactory modelDistributionManager,
			IViewActivationService viewActivationService,
			IViewItemPresenterFactory viewItemPresenterFactory,            
            IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
			: base(view, modelProvider, modelDistributionManager, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam)
		{
			// The base constructor receives these first, so these guards only restate the null
			// rule for the fields this class keeps.
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			View = view;
			ModelProvider = modelProvider;
		}
		#endregion

		#region Private Properties
		/// <summary>
		///  Gets a view casted as the type it needs to be, assumes that the view passed was not null.
		/// </summary>
        /// <value>The view.</value>
		private IThroughSignalStructureAreaView View
		{
			get;
			set;
		}

		/// <summary>
		///   Gets the model provider
		/// </summary>
        /// <value>The model provider.</value>
		private IDsnPdhBertThroughSignalStructureAreaModelProvider ModelProvider
		{
			get;
			set;
		}
		#endregion

		#region Base Method Overrides

        /// <summary>
        /// Method being called when the view's is connected.
        /// </summary>
        protected override void OnTelecomAppConnectView()
        {
        }

		/// <summary>
		///   Method called to connect the distributed data models to their presenters
		///   NOTE: call <see cref="DataBoundPresenter&lt;T&gt;.RegisterDataModelGetter" /> to a register a DataModelGetter
		///   to be connected. 1 DataModelGetter can have 1+ DataModelGetterInstances
		/// </summary>
		protected override void OnTelecomAppConnectModels()
		{
            base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupID).
			   To(DsnPdhSetupReceivedHandler).
			   At(DeliveryRate.OneTickDelayed));
            
			// The valid-list reference is built here and cleared on disconnect, so it exists only
			// while models are connected; a setup delivered outside that window would find it
			// null.
			m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(false, false, ModelProvider.LayerAndMappingGlobalizationProcessor);			
		}

		/// <summary>
		///   Method called to disconnect the view from the distributed data models
		/// </summary>
		protected override void OnTelecomAppDisconnectModels()
		{
			// Dropping the reference pairs with its creation in connect; a later connect builds a
			// fresh one.
			m_dsnPdhMappingValidListReference = null;
		}

        /// <summary>
        /// Method that handles the reception of DsnPdhSetup model.
        /// </summary>
        /// <param name="modelID">The model Id.</param>
        /// <param name="dataModel">The data model.</param>
        private void DsnPdhSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// Any model that is not an IDbDsnPdhSetup, including null, ends here as an
			// ApplicationException rather than a silent skip.
			IDbDsnPdhSetup setup = dataModel as IDbDsnPdhSetup;
			if (setup == null)
			{
				throw new ApplicationException("The received dsnPdhSetup object is null.");
			}

			// So we don't update from an object being edited (mixed up)
			if (setup.State == ObjectState.Editable || setup.State == ObjectState.Readonly)
			{
				// An empty or null string means the mapping has no display text, which selects the
				// single-level layout below.
				string mapping1 =
					m_dsnPdhMappingValidListReference.GetString(setup.Mapping.Value);

				if (string.IsNullOrEmpty(mapping1))
				{
				    // With no resolvable mapping, the first slot shows the pattern and the second
				    // slot is hidden.
				    View.Mapping1Text = Properties.LanguageResources.Pattern;
                    View.UseMapping2 = false;
				}
				else
				{
				    // With a known mapping, the structure shows two levels: the mapping, then the
				    // pattern, and the third slot is turned off.
				    View.UseMapping2 = true;
					View.Mapping1Text = mapping1;
				    View.UseMapping3 = false;
				    View.Mapping2Text = LanguageResources.Pattern;
				}
			}
		}
		#endregion
	}
}
