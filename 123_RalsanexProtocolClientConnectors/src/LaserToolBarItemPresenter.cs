namespace Ralsanex.Protocol.Client.Connectors
{
    #region #using directives

	using System;
	using System.Drawing;
	using Ralsanex.Protocol.Application.Core;
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Application.UI;
	using Ralsanex.Protocol.Client.Connectors.Properties;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
	using Ralsanex.Protocol.Instrument.TFConnectorTypes;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.Windows.Controls;

	#endregion

	/// <summary>
	/// This class defines a ToolBarItem for lasers ON-OFF for module widefield
	/// </summary>
	public class LaserToolBarItemPresenter : ToolBarItemPresenter
	{
	    #region Private member fields

	    private readonly ILaserModelProvider m_modelProvider;
        /// <summary>
        /// This holds the last laser status received from the model. A click requests its inverse,
        /// not the inverse of the button's own checked state.
        /// </summary>
        private bool m_currentLaserStatus;

	    #endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="LaserToolBarItemPresenter"/> class.
		/// </summary>
		/// <param name="toolBarItemView">The tool bar item view.</param>
		/// <param name="modelProvider">The model provider.</param>
		/// <param name="viewActivationService">The view activation service.</param>
		/// <param name="modelDistributionManager">The model distribution manager.</param>
		/// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public LaserToolBarItemPresenter(
			IToolBarItemView toolBarItemView, 
			ILaserModelProvider modelProvider,
			IViewActivationService viewActivationService,
			IModelDistributionManagerFactory modelDistributionManager,
			IViewItemPresenterFactory viewItemPresenterFactory)
			: base(toolBarItemView, viewActivationService, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			m_modelProvider = modelProvider;
		}

		#region ToolBarItemPresenter - Base implemenation

		/// <summary>
		/// Provides control implementers an override method to register for model messages within the <see cref="M:Distribute"/> method.
		/// </summary>
		protected override void OnApplicationConnectModels()
		{
			//Optical Connector injection model (for Laser status only)
			ModelDistributionOrder.Add(
				Distribution
					.Of(m_modelProvider.OpticalConnectorInjectionID)
					.To(OnOpticalConnectorInjectionReceivedHandler)
					.At(DeliveryRate.OneTickDelayed));
		}

	    /// <summary>
		/// Provides control implementers an override method to setup the View properties when the <see cref="P:Page"/> object is set.
		/// </summary>
		protected sealed override void OnApplicationPageFolderItemConnectView()
		{
			View.DisplayText = LanguageResources.LaserToolBarItemDisplayText;
			View.Icon = Resources.Laser24x24;
			View.RadioButtonMode = true;
			// Checked is driven only by received laser status messages, not set directly by a
			// click.
			View.Checked = false; // this is not the state of the Optical Shutter, only a selection state to allow the user to set the shutter to a defined state.
		}


		/// <summary>
		/// Provides control implementers an override method to disconnect View properties when the <see cref="P:Page"/> object 
		/// is removed.
		/// </summary>
		protected sealed override void OnApplicationPageFolderItemDisconnectView()
		{
			View.DisplayText = string.Empty;
			View.Icon = null;
		}
		#endregion


		#region Private View event handler

		/// <summary>
		/// View event handler for ToolBarItemClick.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected sealed override void OnToolBarItemClick(object sender, EventArgs args)
		{
			// The request is based on the last status received. Until the first message arrives,
			// that status is false, so the first click requests the laser on.
			m_modelProvider.OpticalConnectorInjectionOperation.LaserStatus = !m_currentLaserStatus;
		}

		#endregion

		#region Private model event handlers

		/// <summary>
		/// Handles the OpticalConnectorInjectionReceivedHandler event of the LaserToolBarItemPresenter class.
		/// </summary>
		/// <param name="modelID">The model ID that was received.</param>
		/// <param name="dataModel">The data model.</param>
		private void OnOpticalConnectorInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// Models of any other type are ignored silently. By contrast, the Rx frequency
			// presenter throws on an unexpected model type.
			var opticalConnectorInjectionModel = dataModel as IDbOpConnInjection;
			if (opticalConnectorInjectionModel != null)
			{
				// .Value is read with no check, so the model is expected to always carry a laser
				// status.
				m_currentLaserStatus  = opticalConnectorInjectionModel.LaserStatus.Value;
				View.Checked = m_currentLaserStatus;
                // A red border marks the laser as on.
                View.ButtonBorderColor = m_currentLaserStatus ? Color.Red : RalsanexColors.BorderColor;
			}
		}
		#endregion
	}
}
