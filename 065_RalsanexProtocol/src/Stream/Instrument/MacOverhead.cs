/*
 * Exposes the MAC overhead settings of a stream held by a COM object: destination and source
 * addresses, three sets of VLAN fields (unprefixed, 2 and 3), type/length, SNAP OUI and a user
 * EtherType value. Every property reads or writes straight through to the held IMacOverhead; this
 * class caches nothing and checks no ranges. The GetAvailable methods copy the allowed choices
 * into new managed list objects on each call. No GetInstance is present, so instances come only
 * from the internal constructors.
 */
namespace Ralsanex.Protocol.Stream.Instrument
{
    using Ralsanex.Protocol.Instrument.Interop;

    public class MacOverhead : Ralsanex.Protocol.Design.Instrument.BaseObject, Ralsanex.Protocol.Instrument.Interop.IMacOverhead
    {

        /// <summary>
        /// The same COM object the base class gets as IBaseObject; held for this wrapper's
        /// lifetime.
        /// </summary>
        private readonly IMacOverhead comObject;

        /// <summary>
        /// Casting through IMacOverhead before IBaseObject makes an object lacking that interface
        /// throw InvalidCastException before the base constructor runs.
        /// </summary>
        internal MacOverhead(object comObject)
            : base((IBaseObject)(IMacOverhead)comObject)
        {
            this.comObject = (IMacOverhead)comObject;
        }

        internal MacOverhead(IMacOverhead comObject)
            : base((IBaseObject)comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Addresses pass through as strings with no parsing or format check in this class.
        /// </summary>
        public string DestinationAddress
        {
            get { return this.comObject.DestinationAddress; }
            set { this.comObject.DestinationAddress = value; }
        }

        public string SourceAddress
        {
            get { return this.comObject.SourceAddress; }
            set { this.comObject.SourceAddress = value; }
        }

        /// <summary>
        /// VlanStatus, VlanId and VlanPriority are forwarded separately; setting one does not
        /// change the others in this class.
        /// </summary>
        public bool VlanStatus
        {
            get { return this.comObject.VlanStatus; }
            set { this.comObject.VlanStatus = value; }
        }

        public int VlanId
        {
            get { return this.comObject.VlanId; }
            set { this.comObject.VlanId = value; }
        }

        public int VlanPriority
        {
            get { return this.comObject.VlanPriority; }
            set { this.comObject.VlanPriority = value; }
        }

        public int TypeLength
        {
            get { return this.comObject.TypeLength; }
            set { this.comObject.TypeLength = value; }
        }

        /// <summary>
        /// Which stacked VLAN level is current is held by COM, not by this wrapper.
        /// </summary>
        public EStackedVlan CurrentStackedVlan
        {
            get { return this.comObject.CurrentStackedVlan; }
            set { this.comObject.CurrentStackedVlan = value; }
        }

        /// <summary>
        /// The second VLAN level mirrors the first: type, eligible bit, id, priority and user type,
        /// each forwarded on its own.
        /// </summary>
        public EVlanTypes Vlan2CurrentType
        {
            get { return this.comObject.Vlan2CurrentType; }
            set { this.comObject.Vlan2CurrentType = value; }
        }

        public bool Vlan2EligibleBit
        {
            get { return this.comObject.Vlan2EligibleBit; }
            set { this.comObject.Vlan2EligibleBit = value; }
        }

        public int Vlan2Id
        {
            get { return this.comObject.Vlan2Id; }
            set { this.comObject.Vlan2Id = value; }
        }

        public int Vlan2Priority
        {
            get { return this.comObject.Vlan2Priority; }
            set { this.comObject.Vlan2Priority = value; }
        }

        public int Vlan2TypeUser
        {
            get { return this.comObject.Vlan2TypeUser; }
            set { this.comObject.Vlan2TypeUser = value; }
        }

        /// <summary>
        /// Third VLAN level, forwarded the same way as the second.
        /// </summary>
        public EVlanTypes Vlan3CurrentType
        {
            get { return this.comObject.Vlan3CurrentType; }
            set { this.comObject.Vlan3CurrentType = value; }
        }

        public bool Vlan3EligibleBit
        {
            get { return this.comObject.Vlan3EligibleBit; }
            set { this.comObject.Vlan3EligibleBit = value; }
        }

        public int Vlan3Id
        {
            get { return this.comObject.Vlan3Id; }
            set { this.comObject.Vlan3Id = value; }
        }

        public int Vlan3Priority
        {
            get { return this.comObject.Vlan3Priority; }
            set { this.comObject.Vlan3Priority = value; }
        }

        public int Vlan3TypeUser
        {
            get { return this.comObject.Vlan3TypeUser; }
            set { this.comObject.Vlan3TypeUser = value; }
        }

        public EVlanTypes VlanCurrentType
        {
            get { return this.comObject.VlanCurrentType; }
            set { this.comObject.VlanCurrentType = value; }
        }

        public bool VlanEligibleBit
        {
            get { return this.comObject.VlanEligibleBit; }
            set { this.comObject.VlanEligibleBit = value; }
        }

        public int VlanTypeUser
        {
            get { return this.comObject.VlanTypeUser; }
            set { this.comObject.VlanTypeUser = value; }
        }

        /// <summary>
        /// SNAP OUI type and its user-defined value are separate properties; neither is set by
        /// writing the other here.
        /// </summary>
        public EIeee8023SnapOuiType Ieee8023SnapOuiType
        {
            get { return this.comObject.Ieee8023SnapOuiType; }
            set { this.comObject.Ieee8023SnapOuiType = value; }
        }

        public int Ieee8023SnapOuiUserDefined
        {
            get { return this.comObject.Ieee8023SnapOuiUserDefined; }
            set { this.comObject.Ieee8023SnapOuiUserDefined = value; }
        }

        public int EtherTypeUserDefinedValue
        {
            get { return this.comObject.EtherTypeUserDefinedValue; }
            set { this.comObject.EtherTypeUserDefinedValue = value; }
        }

        public ComMacOverheadStackedVlanList GetAvailableStackedVlan()
        {
            // Builds a new MacOverheadStackedVlanList from the COM list on every call.
            return new Ralsanex.Protocol.Stream.Instrument.MacOverheadStackedVlanList(this.comObject.GetAvailableStackedVlan());
        }

        public ComMacOverheadVlanTypeList GetAvailableVlanType() {
            // Same pattern for VLAN types: a fresh managed list per call.
            return new Ralsanex.Protocol.Stream.Instrument.MacOverheadVlanTypeList(this.comObject.GetAvailableVlanType());
        }

        public ComMacOverheadIeee8023SnapOuiTypeList GetAvailableIeee8023SnapOuiType() {
            // Likewise for SNAP OUI types.
            return new Ralsanex.Protocol.Stream.Instrument.MacOverheadIeee8023SnapOuiTypeList(this.comObject.GetAvailableIeee8023SnapOuiType());
        }
    }
}
