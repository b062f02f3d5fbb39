using Ralsanex.Kernos.Framework;

namespace Ralsanex.Protocol.Client.Connectors
{
	/// <summary>
	/// Defines the specific application instance based on the API.
    /// </summary>
    public interface ICfpView : Ralsanex.Protocol.Application.FrameworkTypes.IApplicationViewContent
    {
        #region Presentation member accessor methods.
        /// <summary>
        /// Accessor method.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem ModuleId
        {
            // The module detail fields are all read-only text items.
            get;
        }


        /// <summary>
        /// Accessor method.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem VendorName
        {
            get;
        }


        /// <summary>
        /// Accessor method.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem PartNumber
        {
            get;
        }


        /// <summary>
        /// Accessor method.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem SerialNumber
        {
            get;
        }


        /// <summary>
        /// Accessor method.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem Revision
        {
            get;
        }


        /// <summary>
        /// Accessor method.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem ConnectorType
        {
            get;
        }


        /// <summary>
        /// Accessor method.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem Speed
        {
            get;
        }


        /// <summary>
        /// Accessor method.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem Type
        {
            get;
        }


        /// <summary>
        /// Accessor method.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem PowerClass
        {
            get;
        }


        /// <summary>
        /// Accessor method.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem LaneRatioType
        {
            get;
        }


        /// <summary>
        /// Accessor method.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem WDMType
        {
            get;
        }


        /// <summary>
        /// Accessor method.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem CLEIPresence
        {
            get;
        }
        #endregion Presentation member accessor methods.
    }

	/// <summary>
	/// Presents a list of parameters in controlusage based on the Interface type and termination.
	/// </summary>
    public interface ICoupledElectricalInterfaceConfigurationControlView : IInterfaceConfigurationControlView
    {
        #region Presentation member accessor methods.

        /// <summary>
        /// Termination, line coding and LBO are lists whose choices depend on the interface type
        /// and termination.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem Termination
        {
            get;
        }


        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem LineCoding
        {
            get;
        }


        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem LBO
        {
            get;
        }
        #endregion
    }

	/// <summary>
	/// Presents a list of parameters based on the Interface type and termination.
	/// </summary>
    public interface ICoupledElectricalInterfaceConfigurationControlReportView : IInterfaceConfigurationReportView
    {
        #region Presentation member accessor methods.
        /// <summary>
        /// Report counterpart that exposes the same three lists as the control view.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem Termination
        {
            get;
        }


        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem LineCoding
        {
            get;
        }


        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem LBO
        {
            get;
        }
        #endregion
    }

	/// <summary>
	/// Configures the application view content based on interface type
	/// </summary>
    public interface IConnectorAdaptiveContent : Ralsanex.Protocol.Client.Framework.IAdaptiveContent
    {
        #region Properties

        /// <summary>
        /// Settable, so the adaptive content can be switched when the connector type changes.
        /// </summary>
        Ralsanex.Protocol.Instrument.TFConnectorTypes.ConnectorType ConnectorType { get; set; }

        #endregion
    }

	/// <summary>
	/// Configures Connector type
	/// </summary>
    public interface IConnectorInterfaceAdaptiveContent : IConnectorAdaptiveContent
    {
        #region Properties

        /// <summary>
        /// Adds the interface type to the connector type; the publishers use it to pick their
        /// models.
        /// </summary>
        Ralsanex.Protocol.Instrument.TFConnectorTypes.InterfaceType InterfaceType { get; set; }
        #endregion
    }

    /// <summary>
    /// Configures Rx/Tx Port position
    /// </summary>
    public interface IConnectorFeatureAdaptiveContent : Ralsanex.Protocol.Client.Framework.IAdaptiveContent
    {
        #region Properties
        /// <summary>
        /// Transmit and receive contents are kept apart so each side can differ.
        /// </summary>
        IConnectorInterfaceAdaptiveContent TxConnector { get; }
        IConnectorInterfaceAdaptiveContent RxConnector { get; }
        IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor { get; }
        #endregion
    }

	/// <summary>
	/// Provides Connector Rx/Tx type changed to UI components
	/// </summary>
    public interface IConnectorAndLaneConnectorModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
	{

		/// <summary>
		/// Provides connector model update
		/// </summary>
        IConnectorTxRxModelPublisher ConnectorModelPublisher { get; }

		/// <summary>
		/// Provides lane connector model updates
		/// </summary>
        IOpticLaneConnectorModelPublisher LaneConnectorModelPublisher { get; }
	}

	/// <summary>
	/// Provides connector configutation information provider.
	/// </summary>
    public interface IConnectorBlockModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
	{
        #region Properties

        /// <summary>
        /// Only transmit connector setup is exposed.
        /// </summary>
        Ralsanex.Protocol.Application.ModelServices.IModelID ConnectorSetupTxID { get; }

        #endregion
        
    }

	/// <summary>
	/// Provides connector information.
	/// </summary>
    public interface IConnectorFeatureAdaptiveContentModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
	{
		#region Properties
        /// <summary>
        /// Supplies both directions of connector and interface setup, which the feature content
        /// needs.
        /// </summary>
        Ralsanex.Protocol.Application.ModelServices.IModelID ConnectorSetupRxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID ConnectorSetupTxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID InterfaceSetupRxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID InterfaceSetupTxID { get; }
        IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor { get; }
		#endregion
    }

	/// <summary>
	/// Sets connectors configuration UI layout organizer information.
	/// </summary>
    public interface IConnectorLayoutOrganizer : Ralsanex.Protocol.Application.Core.IApplicationCoreUILayoutOrganizer
	{
		#region Properties

        /// <summary>
        /// Set-only layout controller that the Update and Invalidate calls act upon.
        /// </summary>
        Ralsanex.Protocol.Client.Framework.IAdaptiveContentLayoutController ConnectorAdaptiveContent { set; }

        #endregion

		/// <summary>
		/// Transmit content comes first, then receive.
		/// </summary>
		void UpdateConnectorAdaptiveContent(IConnectorAdaptiveContent contentTx, IConnectorAdaptiveContent contentRx);
		/// <summary>
		/// Clears the content that the last update applied.
		/// </summary>
		void InvalidateConnectorAdaptiveContent();
	}

	/// <summary>
	/// Tx UI layout organizer information.
	/// </summary>
    public interface IConnectorTxLayoutOrganizer : IConnectorLayoutOrganizer
    {
		#region Properties
        /// <summary>
        /// Declared as a method even though it sits under the Properties region.
        /// </summary>
        void SetTxPortPosition(PortPosition portPosition);
        #endregion
    }

	/// <summary>
	/// Rx UI layout organizer information.
	/// </summary>
    public interface IConnectorRxLayoutOrganizer : IConnectorLayoutOrganizer
    {
		#region Properties
        /// <summary>
        /// Receive counterpart of SetTxPortPosition.
        /// </summary>
        void SetRxPortPosition(PortPosition portPosition);
        #endregion
    }

	/// <summary>
	/// Tx/Rx UI layout organizer information.
	/// </summary>
    public interface IConnectorTxRxLayoutOrganizer : IConnectorRxLayoutOrganizer, IConnectorTxLayoutOrganizer
    {
		#region Properties
        /// <summary>
        /// Set-only direction configuration for the combined layout organizer.
        /// </summary>
        Ralsanex.Protocol.Application.ModelServices.DirectionConfiguration DirectionConfiguration { set; }
        #endregion
    }

	/// <summary>
	/// Sets connector Rx configuration UI layout organizer reports information.
	/// </summary>
    public interface IConnectorFeatureReportLayoutOrganizer : Ralsanex.Protocol.Application.Core.IApplicationCoreReportLayoutOrganizer
	{
		#region Properties

        /// <summary>
        /// Each report section has a workspace ID and an unsigned position.
        /// </summary>
        bool IsDualRx { set; }

        Ralsanex.Kernos.UI.Framework.ViewID AlarmsSectionWorkspaceID { set; }
        Ralsanex.Kernos.UI.Framework.ViewID ErrorSectionWorkspaceID { set; }
        /// <summary>
        /// Accessor method.
        /// </summary>
        Ralsanex.Kernos.UI.Framework.ViewID FrequencyResultsSectionWorkspaceID { set; }
        /// <summary>
        /// The positions set the order of the sections within the report.
        /// </summary>
        uint FrequencyResultsReportPosition { set; }
        uint InterfaceAlarmsReportPosition { set; }
        uint InterfaceErrorsReportPosition { set; }
        Ralsanex.Kernos.UI.Framework.ViewID PowerLevelSectionWorkspaceID { set; }
        uint PowerLevelPosition { set; }

        /// <summary>
        /// The report organizer takes receive content only.
        /// </summary>
        Ralsanex.Protocol.Client.Framework.IAdaptiveContentLayoutController ConnectorAdaptiveContent { set; }

        /// <summary>
        /// Receive only, unlike IConnectorLayoutOrganizer, which takes both.
        /// </summary>
        void UpdateConnectorAdaptiveContent(IConnectorAdaptiveContent contentRx);
        void InvalidateConnectorAdaptiveContent();
        #endregion
    }
}
