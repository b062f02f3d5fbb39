namespace Ralsanex.Protocol.Client.Connectors
{
	#region

	using System;
	using System.Collections.Generic;
	using Ralsanex.Protocol.Application.FrameworkTypes;
	using Ralsanex.Protocol.Application.UI;
	using Ralsanex.Protocol.Client.Connectors.Properties;
	using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
	using Ralsanex.Protocol.Instrument.TFConnectorTypes;
	using Ralsanex.Kernos.Framework.Core;

	#endregion

	/// <summary>
	/// This class defines the interface configuration application control used in application starting with MAP v1.20.0
	/// </summary>
	public class InterfaceConfigurationAppControl : ParentConfigurationAppControl,
	                                                ITxInterfaceConfigurationControlView,
	                                                IRxInterfaceConfigurationControlView,
	                                                ICoupledElectricalInterfaceConfigurationControlView,
                                                      IThroughInterfaceConfigurationControlView
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InterfaceConfigurationAppControl"/> class.
		/// </summary>
		/// <param name="transmissionDirection">The transmissionDirection.</param>
		/// <param name="portPosition">The Port Position.</param>
		public InterfaceConfigurationAppControl(TransmissionDirection transmissionDirection, PortPosition portPosition)
			: this(Topology.DualRx, transmissionDirection)
		{
			// This overload skips the Main/Auxiliary check done by the small-version overload, so
			// an invalid position only surfaces later, when InterfaceRate is set for a DualRx
			// control.
			m_portPosition = portPosition;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InterfaceConfigurationAppControl"/> class.
		/// </summary>
		/// <param name="transmissionDirection">The transmission direction.</param>
		/// <param name="portPosition">The Port Position.</param>
		/// <param name="useSmallVersion">if set to <c>true</c> [use small version].</param>
		public InterfaceConfigurationAppControl(
			TransmissionDirection transmissionDirection,
			PortPosition portPosition,
			bool useSmallVersion)
			: this(Topology.DualRx, transmissionDirection, useSmallVersion)
		{
			// DualRx titles number the port from its position, so only Main and Auxiliary are
			// accepted here. Any other value throws before the control is used.
			Guard.ThrowIfFalse(
				portPosition == PortPosition.Main || portPosition == PortPosition.Auxiliary,
				new ArgumentException("PortPosition for a dualRx topology should be either Main or Auxiliary."));
			m_portPosition = portPosition;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InterfaceConfigurationAppControl"/> class.
		/// </summary>
		/// <param name="topology">The topology.</param>
		/// <param name="transmissionDirection">The transmission direction.</param>
		public InterfaceConfigurationAppControl(Topology topology, TransmissionDirection transmissionDirection)
			: this(topology, transmissionDirection, false)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InterfaceConfigurationAppControl"/> class.
		/// </summary>
		/// <param name="topology">The topology.</param>
		/// <param name="transmissionDirection">The transmission direction.</param>
		/// <param name="useSmallVersion">if set to <c>true</c> [use small version].</param>
		public InterfaceConfigurationAppControl(
			Topology topology,
			TransmissionDirection transmissionDirection,
			bool useSmallVersion)
		{
			// Topology and direction are fixed for the control's lifetime, and every panel layout
			// and the wrap/unwrap choice are derived from them.
			m_topology = topology;
			m_transmissionDirection = transmissionDirection;

			m_lineCodingControl = new SelectionGenericInterfaceConfigurationAppControl(useSmallVersion);
			m_lineCodingControl.Caption = LanguageResources.LineCodingCaption;

			m_terminationControl = new SelectionGenericInterfaceConfigurationAppControl(useSmallVersion);
			m_terminationControl.Caption = LanguageResources.TerminationCaption;

			m_lboControl = new SelectionGenericInterfaceConfigurationAppControl(useSmallVersion);
			m_lboControl.Caption = LanguageResources.LBOCaption;

			// Monitor and Dualmx show frequency and offset in a right panel beside the settings,
			// so they get an Rx prefix on the caption. Other topologies get an empty prefix, which
			// leaves the caption unchanged.
			string prefix = topology == Topology.SingleThrough || topology == Topology.DualThrough
			              	? LanguageResources.RxCaption + " "
			              	: string.Empty;

			m_frequencyControl = new FieldDisplayGenericInterfaceConfigurationAppControl(useSmallVersion);
			m_frequencyControl.Caption = prefix + LanguageResources.FrequencyCaption;
			m_frequencyControl.Unit = LanguageResources.Unit_MhzCaption;

			m_checkableIncrementalOffsetControl = new CheckableIncrementalTextGenericInterfaceConfigurationAppControl(
				useSmallVersion);
			m_checkableIncrementalOffsetControl.Caption = prefix + LanguageResources.OffsetCaption;
			m_checkableIncrementalOffsetControl.Unit = LanguageResources.Unit_PpmCaption;

			// The read-only offset keeps its caption without the prefix, even for Monitor and
			// Dualmx, where it sits in the right panel.
			m_fieldDisplayOffsetControl = new FieldDisplayGenericInterfaceConfigurationAppControl(useSmallVersion);
			m_fieldDisplayOffsetControl.Caption = LanguageResources.OffsetCaption;
			m_fieldDisplayOffsetControl.Unit = LanguageResources.Unit_PpmCaption;
		}

		#region contructor parameters

		private readonly SelectionGenericInterfaceConfigurationAppControl m_lineCodingControl;
		private readonly SelectionGenericInterfaceConfigurationAppControl m_terminationControl;
		private readonly SelectionGenericInterfaceConfigurationAppControl m_lboControl;
		private readonly FieldDisplayGenericInterfaceConfigurationAppControl m_frequencyControl;
		private readonly CheckableIncrementalTextGenericInterfaceConfigurationAppControl m_checkableIncrementalOffsetControl;
		private readonly FieldDisplayGenericInterfaceConfigurationAppControl m_fieldDisplayOffsetControl;
		
		private readonly Topology m_topology;
		private readonly TransmissionDirection m_transmissionDirection;

		//depends on the connectorType, so it's a test parameter, not a contructor argument
		private ConnectorType m_currentConnectorType;

		private readonly PortPosition m_portPosition;

		#endregion

		#region implementation of abstract method to define controls to be added

		/// <summary>
		/// Provides control implementers an override method to specify the sub-controls to be added to the DxPanel
		/// </summary>
		/// <returns>
		/// A list containing the sub-controls to be added to the DxPanel
		/// </returns>
		protected override List<GenericInterfaceConfigurationAppControl> OnAddSubControlsIntoSinglePanel()
		{
			List<GenericInterfaceConfigurationAppControl> subControls = new List<GenericInterfaceConfigurationAppControl>();

			//electrical
			if (ConnectorUtil.IsElectrical(m_currentConnectorType))
			{
				// Each electrical branch lists its controls in display order. A Tx port gets the
				// editable, checkable offset, and an Rx port gets the read-only one. Monitor and
				// Dualmx match no branch here, so this panel stays empty for them.
				if (m_topology == Topology.SinglePort)
				{
					subControls.Add(m_terminationControl);
					subControls.Add(m_lboControl);
					subControls.Add(m_lineCodingControl);
				}
				else if (m_topology == Topology.Decouple && m_transmissionDirection == TransmissionDirection.Rx)
				{
					subControls.Add(m_terminationControl);
					subControls.Add(m_lineCodingControl);
					subControls.Add(m_frequencyControl);
					subControls.Add(m_fieldDisplayOffsetControl);
				}
				else if (m_topology == Topology.Decouple && m_transmissionDirection == TransmissionDirection.Tx)
				{
					subControls.Add(m_lboControl);
					subControls.Add(m_lineCodingControl);
					subControls.Add(m_frequencyControl);
					subControls.Add(m_checkableIncrementalOffsetControl);
				}
				else if (m_topology == Topology.DualRx && m_transmissionDirection == TransmissionDirection.Tx)
				{
					subControls.Add(m_lboControl);
					subControls.Add(m_frequencyControl);
					subControls.Add(m_checkableIncrementalOffsetControl);
				}
				else if (m_topology == Topology.DualRx && m_transmissionDirection == TransmissionDirection.Rx)
				{
					subControls.Add(m_terminationControl);
					subControls.Add(m_frequencyControl);
					subControls.Add(m_fieldDisplayOffsetControl);
				}

			}
			//optical
			else
			{
				// An optical port shows no termination, LBO or line coding. Coupled shows
				// frequency only. Through Tx gets the editable offset. Every other topology,
				// DualRx Tx included, gets the read-only offset.
				subControls.Add(m_frequencyControl);

				if (m_topology == Topology.Decouple && m_transmissionDirection == TransmissionDirection.Tx)
				{
					subControls.Add(m_checkableIncrementalOffsetControl);
				}
				else if (m_topology != Topology.SinglePort)
				{
					subControls.Add(m_fieldDisplayOffsetControl);
				}
			}

			return subControls;
		}

		/// <summary>
		/// Provides control implementers an override method to specify the sub-controls to be added to the DxLeftPanel
		/// </summary>
		/// <returns>
		/// A list containing the sub-controls to be added to the DxLeftPanel
		/// </returns>
		protected override List<GenericInterfaceConfigurationAppControl> OnAddSubControlsIntoLeftPanel()
		{
			List<GenericInterfaceConfigurationAppControl> subControls = new List<GenericInterfaceConfigurationAppControl>();

			// Only Monitor and Dualmx use the left/right split. For every other topology this list
			// and the right-panel list are returned empty.
			if (m_topology == Topology.SingleThrough || m_topology == Topology.DualThrough )
			{
				subControls.Add(m_terminationControl);
				subControls.Add(m_lboControl);
				subControls.Add(m_lineCodingControl);
			}

			return subControls;
		}

		/// <summary>
		/// Provides control implementers an override method to specify the sub-controls to be added to the DxRightPanel
		/// </summary>
		/// <returns>
		/// A list containing the sub-controls to be added to the DxRightPanel
		/// </returns>
		protected override List<GenericInterfaceConfigurationAppControl> OnAddSubControlsIntoRightPanel()
		{
			List<GenericInterfaceConfigurationAppControl> subControls = new List<GenericInterfaceConfigurationAppControl>();

			if (m_topology == Topology.SingleThrough || m_topology == Topology.DualThrough)
			{
				subControls.Add(m_frequencyControl);
				subControls.Add(m_fieldDisplayOffsetControl);
			}

			return subControls;
		}
		#endregion

		#region override base implementation of wrap/unwrap

		/// <summary>
		/// Called when [wrap controls in view items].
		/// </summary>
		/// <param name="applicationUIFactory">The application UI factory.</param>
		protected sealed override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{
			m_terminationControl.WrapControlsInViewItems(applicationUIFactory);
			m_lboControl.WrapControlsInViewItems(applicationUIFactory);
			m_lineCodingControl.WrapControlsInViewItems(applicationUIFactory);
			m_frequencyControl.WrapControlsInViewItems(applicationUIFactory);

			// These conditions must stay identical to those in OnUnwrapControlsFromViewItems so
			// that every offset control that is wrapped also gets unwrapped. Termination, LBO,
			// line coding and frequency are always wrapped, whatever the connector type.
			if ((m_transmissionDirection == TransmissionDirection.Tx && m_topology == Topology.Decouple) ||
			    (m_transmissionDirection == TransmissionDirection.Tx && m_topology == Topology.DualRx))
			{
				m_checkableIncrementalOffsetControl.WrapControlsInViewItems(applicationUIFactory);
			}
			else if ((m_transmissionDirection == TransmissionDirection.Rx && m_topology == Topology.Decouple) ||
			         (m_topology == Topology.SingleThrough || m_topology == Topology.DualThrough) ||
			         (m_transmissionDirection == TransmissionDirection.Rx && m_topology == Topology.DualRx))
			{
				m_fieldDisplayOffsetControl.WrapControlsInViewItems(applicationUIFactory);
			}
		}

		/// <summary>
		/// Called when [unwrap controls from view items].
		/// </summary>
		protected sealed override void OnUnwrapControlsFromViewItems()
		{
			m_terminationControl.UnwrapControlsFromViewItems();
			m_lboControl.UnwrapControlsFromViewItems();
			m_lineCodingControl.UnwrapControlsFromViewItems();
			m_frequencyControl.UnwrapControlsFromViewItems();

			// Kept in step with the conditions in OnWrapControlsInViewItems.
			if ((m_transmissionDirection == TransmissionDirection.Tx && m_topology == Topology.Decouple) ||
				(m_transmissionDirection == TransmissionDirection.Tx && m_topology == Topology.DualRx))
			{
				m_checkableIncrementalOffsetControl.UnwrapControlsFromViewItems();
			}
			else if ((m_transmissionDirection == TransmissionDirection.Rx && m_topology == Topology.Decouple) ||
					 (m_topology == Topology.SingleThrough || m_topology == Topology.DualThrough) ||
					 (m_transmissionDirection == TransmissionDirection.Rx && m_topology == Topology.DualRx))
			{
				m_fieldDisplayOffsetControl.UnwrapControlsFromViewItems();
			}
		}
		#endregion

		#region Interface configuration views

		/// <summary>
		/// Property to get LBO view
		/// </summary>
		public IListViewItem LBO
		{
			get { return m_lboControl.ListViewItem; }
		}

		/// <summary>
		/// Property to get LineCoding view
		/// </summary>
		public IListViewItem LineCoding
		{
			get { return m_lineCodingControl.ListViewItem; }
		}

		/// <summary>
		/// Property to get Frequency view
		/// </summary>
		public ITextViewItem Frequency
		{
			get { return m_frequencyControl.TextViewItem; }
		}

		/// <summary>
		/// Property to get Termination view
		/// </summary>
		public IListViewItem Termination
		{
			get { return m_terminationControl.ListViewItem; }
		}
		#endregion

		#region IRxInterfaceConfigurationControlView

		/// <summary>
		/// Rx Offset view
		/// </summary>
		ITextViewItem IRxInterfaceConfigurationControlView.Offset
		{
			// The Rx view and the Through view both return the same read-only offset control.
			get { return m_fieldDisplayOffsetControl.TextViewItem; }
		}

		#endregion

		#region ITxInterfaceConfigurationControlView

		/// <summary>
		/// Tx Offset view
		/// </summary>
		IIncrementalTextViewItem ITxInterfaceConfigurationControlView.Offset
		{
			get { return m_checkableIncrementalOffsetControl.IncrementalTextViewItem; }
		}

		/// <summary>
		/// Tx Offset status view
		/// </summary>
		IBooleanViewItem ITxInterfaceConfigurationControlView.OffsetStatus
		{
			get { return m_checkableIncrementalOffsetControl.CheckBoxTextViewItem; }
		}
		#endregion

		#region IThroughInterfaceConfigurationControlView

		/// <summary>
		/// Through interface offset 
		/// </summary>
		ITextViewItem IThroughInterfaceConfigurationControlView.Offset
		{
			get { return m_fieldDisplayOffsetControl.TextViewItem; }
		}
		#endregion

		#region other public properties

		/// <summary>
		/// Sets the interface rate.
		/// </summary>
		/// <value>The interface rate.</value>
		public string InterfaceRate
		{
			set
			{
				string txrx = string.Empty;
				string portNumber = string.Empty;

				// The Tx/Rx suffix is only added for Through and DualRx. With Both on those
				// topologies, the setter throws before the title is set. Example: value "E1" on
				// DualRx Rx Main gives "E1" + " " + Rx caption + "1".
				if (m_topology == Topology.Decouple || m_topology == Topology.DualRx)
				{
					switch (m_transmissionDirection)
					{
						case TransmissionDirection.Tx:
							txrx = " " + LanguageResources.TxCaption;
							break;
						case TransmissionDirection.Rx:
							txrx = " " + LanguageResources.RxCaption;
							break;
						case TransmissionDirection.Both:
							throw new ApplicationException("Transmission direction must be different from Both when the topology is decoupled or DualRx.");
					}
				}


				// The port number is appended directly, with no separator, after the direction
				// suffix.
				if (m_topology == Topology.DualRx)
				{
					switch (m_portPosition)
					{
						case PortPosition.Main:
							portNumber = "1";
							break;

						case PortPosition.Auxiliary:
							portNumber = "2";
							break;

						default:
							throw new ApplicationException("PortPosition should be either Main or Auxiliary for DualRx topology.");
					}
				}

				SetTitle(value + txrx + portNumber);
			}
		}

		/// <summary>
		/// Sets the type of the connector.
		/// </summary>
		/// <value>The type of the connector.</value>
		public ConnectorType ConnectorType
		{
			set
			{
				// NoConnector is rejected outright. Setting the same type again is a no-op, so the
				// sub-controls are only rebuilt when the type actually changes.
				Guard.ThrowIfTrue(
					value == ConnectorType.None, new ApplicationException("Connector type must be set when initializing the control"));

				if (m_currentConnectorType != value)
				{
					m_currentConnectorType = value;
					// The multi-column layout is only used for an electrical Monitor port. It must
					// be set before AddSubControls rebuilds the panels.
					UseMultiColumn = m_topology == Topology.SingleThrough && ConnectorUtil.IsElectrical(m_currentConnectorType);
					AddSubControls();
				}
			}
		}

		#endregion
	}

}
