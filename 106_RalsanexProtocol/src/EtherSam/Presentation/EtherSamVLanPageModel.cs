/*
 * Binds a page of VLAN settings for traffic streams to the instrument's stream injection wrappers.
 * Each model element is registered in OnInitialize with a setter that writes the live wrapper.
 * Each also gets getter callbacks that read a clone of that wrapper when one exists and fall back
 * to the live instance otherwise. Most elements are multi-stream: their callbacks receive a stream
 * identifier, while the Stream element reads and writes the selected stream on the main injection
 * wrapper. OnConnect registers the per-stream wrappers and then fills the choice lists from them.
 */
namespace Ralsanex.Protocol.EtherSam.Presentation
{
	using Design.Instrument;
	using Design.Presentation;
	using static Design.Presentation.SuiConversion;
	using Design.UI;
	using Instrument.Interop;
	using Services.UI.Controls;
	using Stream.Presentation;
	using System.Collections.Generic;

	/// <summary>
	/// Handles the vlan Suis for etherSAM through 8500 and 86100
	/// </summary>
    internal class EtherSamVLanPageModel : InstrumentPageModel<IEtherSamMacIpUdpVlanStringLoader, IEtheSamVLanInterfaceLoader>
	{
		#region Data members

		/// <summary>
		/// Selects which traffic stream the page edits; unlike the other elements it is not
		/// multi-stream and is backed by the main injection wrapper's StreamIdentifier.
		/// </summary>
		private readonly ListValueModelElement<ETrafficStreamIdentifier> m_stream;
        /// <summary>
        /// Per-stream VLAN on/off flag, read and written through the MAC injection wrapper's
        /// VlanStatus.
        /// </summary>
        private readonly MultiStreamBoolModelElement m_vlanStatus;
		/// <summary>
		/// Per-stream count of stacked VLANs; its choices come from stream 1's available stacked
		/// VLAN values.
		/// </summary>
		private readonly MultiStreamListValueModelElement<EStackedVlan> m_stackedVlan;
		/// <summary>
		/// The two VLAN id elements are range elements whose bounds are read per stream from the
		/// wrapper members VlanId and Vlan2Id.
		/// </summary>
		private readonly MultiStreamInt32ModelElement m_vlan1Id;
		private readonly MultiStreamInt32ModelElement m_vlan2Id;
        /// <summary>
        /// Both priority elements share a fixed list of eight priorities, which the wrapper stores
        /// as int.
        /// </summary>
        private readonly MultiStreamListValueModelElement<VlanPriority> m_vlan1Priority;
        private readonly MultiStreamListValueModelElement<VlanPriority> m_vlan2Priority;
		private readonly MultiStreamListValueModelElement<EVlanTypes> m_vlan1Type;
		private readonly MultiStreamListValueModelElement<EVlanTypes> m_vlan2Type;
        /// <summary>
        /// Eligible bit flags for the first and second VLAN, backed by VlanEligibleBit and
        /// Vlan2EligibleBit.
        /// </summary>
        private readonly MultiStreamBoolModelElement m_vlan1EligibleBitStatus;
        private readonly MultiStreamBoolModelElement m_vlan2EligibleBitStatus;
        /// <summary>
        /// Per-stream frame generation flag, backed by the plain injection wrapper's
        /// GenerationStatus rather than the MAC one.
        /// </summary>
        private readonly MultiStreamBoolModelElement m_frameTransmission;

		#endregion

		#region Ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="EtherSamVLanPageModel"/> class.
		/// </summary>
		/// <param name="exceptionObserver">The exception observer.</param>
		/// <param name="pageModelID">The page model ID.</param>
		/// <param name="stringLoader">The string loader.</param>
		/// <param name="configurationLoader">The configuration loader.</param>
		/// <param name="interfaceLoader">The interface loader.</param>
		public EtherSamVLanPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IEtherSamMacIpUdpVlanStringLoader stringLoader, IConfigurationLoader<EtherSamVLanPageModel, ProtocolInstrument> configurationLoader, IEtheSamVLanInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Stream identifier for the vlan management controlled by the view
            m_stream = new ListValueModelElement<ETrafficStreamIdentifier>(true, m_cloneAccessKey);
            // Every element is built with the base class's m_cloneAccessKey and no value source;
            // their getter callbacks are only attached later in OnInitialize.
            m_vlanStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
            m_stackedVlan = new MultiStreamListValueModelElement<EStackedVlan>(m_cloneAccessKey);
            m_vlan1Id = new MultiStreamInt32ModelElement(m_cloneAccessKey);
            m_vlan2Id = new MultiStreamInt32ModelElement(m_cloneAccessKey);
            m_vlan1Priority = new MultiStreamListValueModelElement<VlanPriority>(m_cloneAccessKey);
            m_vlan2Priority = new MultiStreamListValueModelElement<VlanPriority>(m_cloneAccessKey);
            m_vlan1Type = new MultiStreamListValueModelElement<EVlanTypes>(m_cloneAccessKey);
            m_vlan2Type = new MultiStreamListValueModelElement<EVlanTypes>(m_cloneAccessKey);
            m_vlan1EligibleBitStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
            m_vlan2EligibleBitStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
            m_frameTransmission = new MultiStreamBoolModelElement(m_cloneAccessKey);

            // The configuration loader is optional; with null no configuration is applied. Loading
            // runs last so every element field is already assigned when the loader receives this
            // instance.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        #endregion

		#region Properties interface control

        /// <summary>
        /// Gets the  stream to configure
        /// </summary>
        public IListValueModelElementTyped<ETrafficStreamIdentifier> Stream
        {
            get { return m_stream; }
        }

        /// <summary>
        /// Gets the first vLAN VID (VLAN Id).
        /// </summary>
        public IMultiStreamRangeValueModelElement<string> Vlan1Id
        {
            get { return m_vlan1Id; }
        }

        /// <summary>
        /// Gets the second vLAN VID (VLAN Id).
        /// </summary>
        public IMultiStreamRangeValueModelElement<string> Vlan2Id
        {
            get { return m_vlan2Id; }
        }

        /// <summary>
        /// Gets the first vLAN eligible bit
        /// </summary>
        public IMultiStreamRangeValueModelElement<string> Vlan1EligibleBitStatus
        {
            get { return m_vlan1EligibleBitStatus; }
        }

        /// <summary>
        /// Gets the second vLAN eligible bit
        /// </summary>
        public IMultiStreamRangeValueModelElement<string> Vlan2EligibleBitStatus
        {
            get { return m_vlan2EligibleBitStatus; }
        }

        /// <summary>
        /// List to change the type of the first vLAN
        /// </summary>
        public IMultiStreamListValueModelElement Vlan1Type
        {
            get { return m_vlan1Type; }
        }

        /// <summary>
        /// List to change the type of the second vLAN
        /// </summary>
        public IMultiStreamListValueModelElement Vlan2Type
        {
            get { return m_vlan2Type; }
        }

        /// <summary>
        /// list to change the vLAN priority of the first vLAN
        /// </summary>
        public IMultiStreamListValueModelElement Vlan1Priority
        {
            get { return m_vlan1Priority; }
        }

        /// <summary>
        /// List to change the vLAN priority of the second vLAN
        /// </summary>
        public IMultiStreamListValueModelElement Vlan2Priority
        {
            get { return m_vlan2Priority; }
        }

        /// <summary>
        /// List to change the number of stacked vLANs 
        /// </summary>
        public IMultiStreamListValueModelElement StackedVlan
        {
            get { return m_stackedVlan; }
        }

        /// <summary>
        /// Gets the vLAN availability.
        /// </summary>
        public IMultiStreamRangeValueModelElement<bool> VlanStatus
        {
            get { return m_vlanStatus; }
        }

        /// <summary>
        /// Gets the status of the generation of the frames for each stream
        /// </summary>
        public IMultiStreamRangeValueModelElement<string> FrameTransmission
        {
            get { return m_frameTransmission; }
        }
        #endregion

        #region Property getters for the display state and selected value

        #region getters Main

		/// <summary>
		/// Returns the clone for the main injection wrapper, or the live instance when
		/// GetCloneForWrapper returns null, so the getters work whether or not a clone exists.
		/// </summary>
		private ITrafficStreamInjection GetTrafficStreamInjectionMainClone()
		{
			ITrafficStreamInjection clone = GetCloneForWrapper<ITrafficStreamInjection>(InterfaceLoader.TrafficStreamInjectionMainInstance);
			return clone == null ? InterfaceLoader.TrafficStreamInjectionMainInstance : clone;
		}

		#endregion

		#region getters Mac

		/// <summary>
		/// Same clone-or-live lookup, but for one stream's MAC injection wrapper; every VLAN getter
		/// below goes through it.
		/// </summary>
		private ITrafficStreamMacInjection GetTrafficStreamMacInjectionClone(ETrafficStreamIdentifier streamNumber)
		{
			ITrafficStreamMacInjection clone = GetCloneForWrapper<ITrafficStreamMacInjection>(InterfaceLoader.TrafficStreamMacInjectionInstance(streamNumber));
			return clone == null ? InterfaceLoader.TrafficStreamMacInjectionInstance(streamNumber) : clone;
		}

		/// <summary>
		/// Fills the choice lists of the priority, stacked VLAN and type elements; it returns
		/// nothing.
		/// </summary>
		private void GetTrafficStreamMacInjectionListItems()
		{
			// Available stacked VLAN counts and VLAN types are read from stream 1 only, and those
			// same options are given to the lists used for every stream.
			ITrafficStreamMacInjection trafficStreamMacInjection = GetTrafficStreamMacInjectionClone(ETrafficStreamIdentifier.TrafficStreamIdentifier1);
			// Priorities are not queried from the wrapper: the list is fixed to VlanPriority0
			// through VlanPriority7, in that order, and shared by both VLAN levels.
			List<VlanPriority> vlanPriorityItems = new List<VlanPriority> { VlanPriority.VlanPriority0, VlanPriority.VlanPriority1, VlanPriority.VlanPriority2, VlanPriority.VlanPriority3, VlanPriority.VlanPriority4, VlanPriority.VlanPriority5, VlanPriority.VlanPriority6, VlanPriority.VlanPriority7 };
			// Each item's display text comes from the string loader's GetVlanPriorityItem.
			m_vlan1Priority.FillFromList(vlanPriorityItems, StringLoader.GetVlanPriorityItem);
			m_vlan2Priority.FillFromList(vlanPriorityItems, StringLoader.GetVlanPriorityItem);
            

			m_stackedVlan.FillFromList(trafficStreamMacInjection.GetAvailableStackedVlan(), StringLoader.GetStackedVlanItem);
			m_vlan1Type.FillFromList(trafficStreamMacInjection.GetAvailableVlanType(), StringLoader.GetVlanTypeItem);
			// Both VLAN type lists get the same choices, fetched with two separate calls.
			m_vlan2Type.FillFromList(trafficStreamMacInjection.GetAvailableVlanType(), StringLoader.GetVlanTypeItem);

		}

        /// <summary>
        /// Fills listbox  with Traffic stream available
        /// </summary>
        private void GetStreamIdentifierListItems()
        {
            // The stream list comes from the main injection wrapper, not from a per-stream one.
            ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionMainClone();
            m_stream.FillFromList(trafficStreamInjection.GetStreamIdentifierList(), StringLoader.GetStreamItem);
        }

		#endregion

		#region getters
        /// <summary>
        /// The stream selector's display state is taken from the per-stream injection of the
        /// currently selected stream. For example, if the main wrapper's StreamIdentifier is
        /// TrafficStreamIdentifier2, the state of member StreamIdentifier on stream 2's injection
        /// wrapper is used.
        /// </summary>
        private DisplayState GetStreamDisplayState()
        {
            var displayState = GetTrafficStreamInjectionClone(GetTrafficStreamInjectionMainClone().StreamIdentifier).GetMemberState("StreamIdentifier");

            // The cast turns the wrapper's member state into the UI controls' DisplayState type.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(displayState);
        }

        /// <summary>
        /// Selected value of the stream selector: the main wrapper's current StreamIdentifier, read
        /// from the clone when one exists.
        /// </summary>
        private ETrafficStreamIdentifier GetStream()
        {
            return GetTrafficStreamInjectionMainClone().StreamIdentifier;
        }

        /// <summary>
        /// Each per-stream getter below takes the stream identifier the multi-stream element passes
        /// in. It then reads one property or member attribute from that stream's MAC injection
        /// wrapper.
        /// </summary>
        private bool GetVlanStreamStatus(ETrafficStreamIdentifier streamIdentifier)
		{
			return GetTrafficStreamMacInjectionClone(streamIdentifier).VlanStatus;
		}

        /// <summary>
        /// Member state names are plain strings, so the compiler does not tie them to the
        /// properties read beside them. The first VLAN uses unsuffixed names such as
        /// VlanEligibleBit, and the second adds a 2, as in Vlan2EligibleBit.
        /// </summary>
        private DisplayState GetVlan1EligibleBitStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("VlanEligibleBit"));
        }

        private DisplayState GetVlanStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("VlanStatus"));
        }

		private bool GetVlan1EligibleBitStatusStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return GetTrafficStreamMacInjectionClone(streamIdentifier).VlanEligibleBit;
		}

        private DisplayState GetVlan2EligibleBitStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("Vlan2EligibleBit"));
        }


		private bool GetVlan2EligibleBitStatusStream(ETrafficStreamIdentifier streamIdentifier)
		{
			return GetTrafficStreamMacInjectionClone(streamIdentifier).Vlan2EligibleBit;
		}

		/// <summary>
		/// Upper bound of the first VLAN id, read from member VlanId and cast to int for the range
		/// element.
		/// </summary>
		private int GetVlanStream1IdMax(ETrafficStreamIdentifier streamIdentifier)
		{
			return (int)GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberMaxValue("VlanId");
		}

		/// <summary>
		/// Lower bound of the same member; with the max getter it sets the range the Vlan1Id
		/// element offers for that stream.
		/// </summary>
		private int GetVlanStream1IdMin(ETrafficStreamIdentifier streamIdentifier)
		{
			return (int)GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberMinValue("VlanId");
		}

        private DisplayState GetVlan1IdStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            var displayState = GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("VlanId");
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(displayState);
        }

        private int GetVlanStream1Id(ETrafficStreamIdentifier streamIdentifier)
		{
			return GetTrafficStreamMacInjectionClone(streamIdentifier).VlanId;
		}

		/// <summary>
		/// Bounds for the second VLAN id are read separately, from member Vlan2Id, for the given
		/// stream.
		/// </summary>
		private int GetVlan2StreamIdMax(ETrafficStreamIdentifier streamIdentifier)
		{
			return (int)GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberMaxValue("Vlan2Id");
		}

		private int GetVlan2StreamIdMin(ETrafficStreamIdentifier streamIdentifier)
		{
			return (int)GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberMinValue("Vlan2Id");
		}

        private DisplayState GetVlan2IdStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            var displayState = GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("Vlan2Id");
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(displayState);
        }

		private int GetVlan2StreamId(ETrafficStreamIdentifier streamIdentifier)
		{
			return GetTrafficStreamMacInjectionClone(streamIdentifier).Vlan2Id;
		}

        /// <summary>
        /// Stacked VLAN state and selection both use member CurrentStackedVlan.
        /// </summary>
        private DisplayState GetStackedVlanStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("CurrentStackedVlan"));
        }

		private EStackedVlan GetStackedVlanStreamSelectedValue(ETrafficStreamIdentifier streamIdentifier)
		{
			return GetTrafficStreamMacInjectionClone(streamIdentifier).CurrentStackedVlan;
		}

        private DisplayState GetVlan1PriorityStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("VlanPriority"));
        }
		
		/// <summary>
		/// The wrapper keeps priority as an int; this cast maps it back to VlanPriority, and
		/// SetVlan1PriorityStream casts the other way, so a stored 5 reads back as the VlanPriority
		/// whose numeric value is 5.
		/// </summary>
		private VlanPriority GetVlan1PriorityStreamSelectedValue(ETrafficStreamIdentifier streamIdentifier)
		{
			return (VlanPriority)GetTrafficStreamMacInjectionClone(streamIdentifier).VlanPriority;
		}

        private DisplayState GetVlan2PriorityStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("Vlan2Priority"));
        }

		private VlanPriority GetVlan2PriorityStreamSelectedValue(ETrafficStreamIdentifier streamIdentifier)
		{
			return (VlanPriority)GetTrafficStreamMacInjectionClone(streamIdentifier).Vlan2Priority;
		}

        /// <summary>
        /// Type state uses member VlanCurrentType for the first VLAN and Vlan2CurrentType for the
        /// second.
        /// </summary>
        private DisplayState GetVlan1TypeStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("VlanCurrentType"));
        }

        private EVlanTypes GetVlan1TypeStreamSelectedValue(ETrafficStreamIdentifier streamIdentifier)
		{
			return GetTrafficStreamMacInjectionClone(streamIdentifier).VlanCurrentType;
		}

        private DisplayState GetVlan2TypeStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetTrafficStreamMacInjectionClone(streamIdentifier).GetMemberState("Vlan2CurrentType"));
        }

        private EVlanTypes GetVlan2TypeStreamSelectedValue(ETrafficStreamIdentifier streamIdentifier)
		{
			return GetTrafficStreamMacInjectionClone(streamIdentifier).Vlan2CurrentType;
		}
        #endregion

        /// <summary>
        /// Gets the display state of the frame transmission
        /// </summary>
        /// <param name="streamIdentifier">traffic stream identifier</param>
        /// <returns>display state</returns>
        private DisplayState GetFrameTransmissionStatusDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            // Frame transmission is read from the plain per-stream injection wrapper, member
            // GenerationStatus, not from the MAC wrapper used by the VLAN getters.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetTrafficStreamInjectionClone(streamIdentifier).GetMemberState("GenerationStatus"));
        }

        /// <summary>
        /// Gets the status of the generation of the frames for each stream
        /// </summary>
        /// <param name="streamIdentifier">traffic stream identifier</param>
        /// <returns>true if enable; else, false</returns>
        private bool GetFrameTransmissionStatus(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetTrafficStreamInjectionClone(streamIdentifier).GenerationStatus;
        }

        /// <summary>
        /// Gets the traffic stream injection clone.
        /// </summary>
        /// <param name="streamIdentifier">traffic stream identifier</param>
        /// <returns>ITrafficStreamInjection</returns>
        private ITrafficStreamInjection GetTrafficStreamInjectionClone(ETrafficStreamIdentifier streamIdentifier)
        {
            // Clone-or-live lookup for one stream's plain injection wrapper, used by the frame
            // transmission getters and by the stream selector's display state.
            ITrafficStreamInjection clone = GetCloneForWrapper<ITrafficStreamInjection>(InterfaceLoader.TrafficStreamInjectionInstance(streamIdentifier));
            return clone == null ? InterfaceLoader.TrafficStreamInjectionInstance(streamIdentifier) : clone;
        }
		
        #endregion

        #region Property setters
        /// <summary>
        /// Setters write to the live wrapper instances from InterfaceLoader, not to the clones the
        /// getters read.
        /// </summary>
        private void SetStream(ISetterArgs setterArgs)
		{
			// The cast expects the registered element to pass single-value setter args of this
			// exact type; any other args type throws InvalidCastException.
			SetterArgs<ETrafficStreamIdentifier> args = (SetterArgs<ETrafficStreamIdentifier>)setterArgs;
			// Changing this value switches the stream the main wrapper points at, which in turn
			// changes which stream the selector's display state is read from.
			InterfaceLoader.TrafficStreamInjectionMainInstance.StreamIdentifier = args.Value;
		}
        private void SetVlanStatusStream(ISetterArgs setterArgs)
        {
            // Multi-stream args carry the stream identifier with the value, so each write lands on
            // that stream's MAC wrapper.
            MultiStreamSetterArgs<bool> args = (MultiStreamSetterArgs<bool>)setterArgs;
            InterfaceLoader.TrafficStreamMacInjectionInstance(args.StreamIdentifier).VlanStatus = args.Value;
        }

        private void SetStackedVlanStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<EStackedVlan> args = (MultiStreamSetterArgs<EStackedVlan>)setterArgs;
            InterfaceLoader.TrafficStreamMacInjectionInstance(args.StreamIdentifier).CurrentStackedVlan = args.Value;
        }

        private void SetVlan1IdStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<int> args = (MultiStreamSetterArgs<int>)setterArgs;
            // No range check is made here before writing the id.
            InterfaceLoader.TrafficStreamMacInjectionInstance(args.StreamIdentifier).VlanId = args.Value;
        }

        private void SetVlan2IdStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<int> args = (MultiStreamSetterArgs<int>)setterArgs;
            InterfaceLoader.TrafficStreamMacInjectionInstance(args.StreamIdentifier).Vlan2Id = args.Value;
        }

        private void SetVlan1PriorityStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<VlanPriority> args = (MultiStreamSetterArgs<VlanPriority>)setterArgs;
            // The priority enum is written as its underlying int.
            InterfaceLoader.TrafficStreamMacInjectionInstance(args.StreamIdentifier).VlanPriority = (int)args.Value;
        }

        private void SetVlan2PriorityStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<VlanPriority> args = (MultiStreamSetterArgs<VlanPriority>)setterArgs;
            InterfaceLoader.TrafficStreamMacInjectionInstance(args.StreamIdentifier).Vlan2Priority = (int)args.Value;
        }

        private void SetVlan1TypeStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<EVlanTypes> args = (MultiStreamSetterArgs<EVlanTypes>)setterArgs;
            InterfaceLoader.TrafficStreamMacInjectionInstance(args.StreamIdentifier).VlanCurrentType = args.Value;
        }
        private void SetVlan2TypeStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<EVlanTypes> args = (MultiStreamSetterArgs<EVlanTypes>)setterArgs;
            // Second VLAN type writes go to Vlan2CurrentType on the stream's live MAC wrapper.
            InterfaceLoader.TrafficStreamMacInjectionInstance(args.StreamIdentifier).Vlan2CurrentType = args.Value;
        }

        private void SetVlan1EligibleBitStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<bool> args = (MultiStreamSetterArgs<bool>)setterArgs;
            InterfaceLoader.TrafficStreamMacInjectionInstance(args.StreamIdentifier).VlanEligibleBit = args.Value;
        }

        private void SetVlan2EligibleBitStream(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<bool> args = (MultiStreamSetterArgs<bool>)setterArgs;
            InterfaceLoader.TrafficStreamMacInjectionInstance(args.StreamIdentifier).Vlan2EligibleBit = args.Value;
        }

        /// <summary>
        /// Sets the status of the generation of the frames for each stream
        /// </summary>
        /// <param name="setterArgs">set status of generation</param>
        private void SetFrameTransmissionStatus(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<bool> args = (MultiStreamSetterArgs<bool>)setterArgs;
            // Frame generation is switched on the plain injection wrapper for the stream named in
            // the args.
            InterfaceLoader.TrafficStreamInjectionInstance(args.StreamIdentifier).GenerationStatus = args.Value;
        }
        #endregion

        /// <summary>
		///  Called when Initializing
		/// </summary>
        protected override void OnInitialize()
		{
			// Base initialisation runs first, before any element here is registered.
			base.OnInitialize();

            // Each element is paired with the setter that pushes its edits to the instrument
            // wrapper.
            this.RegisterModelElement(m_stream, SetStream);
			this.RegisterModelElement(m_vlanStatus, SetVlanStatusStream);
			this.RegisterModelElement(m_stackedVlan, SetStackedVlanStream);
			this.RegisterModelElement(m_vlan1Id, SetVlan1IdStream);
			this.RegisterModelElement(m_vlan2Id, SetVlan2IdStream);
            this.RegisterModelElement(m_vlan1Priority, SetVlan1PriorityStream);
            this.RegisterModelElement(m_vlan2Priority, SetVlan2PriorityStream);
            this.RegisterModelElement(m_vlan1Type, SetVlan1TypeStream);
            this.RegisterModelElement(m_vlan2Type, SetVlan2TypeStream);
            this.RegisterModelElement(m_vlan1EligibleBitStatus, SetVlan1EligibleBitStream);
            this.RegisterModelElement(m_vlan2EligibleBitStatus, SetVlan2EligibleBitStream);
            this.RegisterModelElement(m_frameTransmission, SetFrameTransmissionStatus);

			// Configure DisplayState getter callbacks.
            ((ModelElement)m_stream).DisplayStateCallback = GetStreamDisplayState;
			m_stream.SelectedValueGetterCallback = GetStream;

			// List elements get a display state and a selected value getter; the id elements below
			// also get min and max getters, and the bool elements a plain value getter.
			m_stackedVlan.DisplayStateCallback = GetStackedVlanStreamDisplayState;
			m_stackedVlan.SelectedValueGetterCallback = GetStackedVlanStreamSelectedValue;

            m_vlan1Priority.DisplayStateCallback = GetVlan1PriorityStreamDisplayState;
			m_vlan1Priority.SelectedValueGetterCallback = GetVlan1PriorityStreamSelectedValue;

            m_vlan2Priority.DisplayStateCallback = GetVlan2PriorityStreamDisplayState;
			m_vlan2Priority.SelectedValueGetterCallback = GetVlan2PriorityStreamSelectedValue;

            m_vlan1Type.DisplayStateCallback = GetVlan1TypeStreamDisplayState;
			m_vlan1Type.SelectedValueGetterCallback = GetVlan1TypeStreamSelectedValue;

            m_vlan2Type.DisplayStateCallback = GetVlan2TypeStreamDisplayState;
			m_vlan2Type.SelectedValueGetterCallback = GetVlan2TypeStreamSelectedValue;

            // Min and max callbacks bound each id per stream, evaluated for whichever stream the
            // element asks about.
            m_vlan1Id.DisplayStateCallback = GetVlan1IdStreamDisplayState;
            m_vlan1Id.MaxGetterCallback = GetVlanStream1IdMax;
			m_vlan1Id.MinGetterCallback = GetVlanStream1IdMin;
            m_vlan1Id.ValueGetterCallback = GetVlanStream1Id;
			m_vlan2Id.DisplayStateCallback = GetVlan2IdStreamDisplayState;
			m_vlan2Id.MaxGetterCallback = GetVlan2StreamIdMax;
			m_vlan2Id.MinGetterCallback = GetVlan2StreamIdMin;
            m_vlan2Id.ValueGetterCallback = GetVlan2StreamId;

            m_vlan1EligibleBitStatus.DisplayStateCallback = GetVlan1EligibleBitStatusStreamDisplayState;
            m_vlan1EligibleBitStatus.ValueGetterCallback = GetVlan1EligibleBitStatusStream;

            m_vlan2EligibleBitStatus.DisplayStateCallback = GetVlan2EligibleBitStatusStreamDisplayState;
            m_vlan2EligibleBitStatus.ValueGetterCallback = GetVlan2EligibleBitStatusStream;

            // The VLAN status flag is wired like the eligible bits: display state from member
            // VlanStatus and value from the VlanStatus property.
            m_vlanStatus.DisplayStateCallback = GetVlanStatusStreamDisplayState;
			m_vlanStatus.ValueGetterCallback = GetVlanStreamStatus;

            // Frame transmission reads from the plain injection wrapper through
            // GetTrafficStreamInjectionClone.
            m_frameTransmission.DisplayStateCallback = GetFrameTransmissionStatusDisplayState;
            m_frameTransmission.ValueGetterCallback = GetFrameTransmissionStatus;
		}

		/// <summary>
		///  Called when Connecting
		/// </summary>		
        protected override void OnConnect()
		{
			// The base connection runs before any wrapper is registered here.
			base.OnConnect();

            // Walks every identifier from TrafficStreamIdentifier1 up to but not including
            // TrafficStreamIdentifierMax by incrementing the enum; if three identifiers preceded
            // Max, three plain and three MAC wrappers would be registered.
            for (ETrafficStreamIdentifier streamID = ETrafficStreamIdentifier.TrafficStreamIdentifier1; streamID < ETrafficStreamIdentifier.TrafficStreamIdentifierMax; streamID++)
            {
                // Both the plain and the MAC injection wrapper of each stream are registered,
                // matching the two kinds of clone lookups the getters make.
                RegisterWrapperInstance(InterfaceLoader.TrafficStreamInjectionInstance(streamID));
			    RegisterWrapperInstance(InterfaceLoader.TrafficStreamMacInjectionInstance(streamID));
			}

            // The lists are filled only after the wrappers are registered; the MAC-based lists are
            // filled before the stream list.
            GetTrafficStreamMacInjectionListItems();
            GetStreamIdentifierListItems();
        }
	}
}
