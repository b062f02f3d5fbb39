/*
 * Maps five interface-rate software options onto the five IInterfaceCapabilities flags, one option
 * per flag. Each getter passes its stored option to the inherited IsOptionEnabled, so every result
 * is computed when it is read rather than snapshotted. Unlike the manifest-based capability
 * classes, it takes no module manifest and applies no model-name filter.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.DetectionTypes;
	using Ralsanex.Protocol.ModuleDetection86xTypes;
    using Ralsanex.Protocol.Capability.Framework;

    /// <summary>
	/// class InterfaceCapabilities 
	/// </summary>
	public class InterfaceCapabilities86x : Capabilities, IInterfaceCapabilities
	{
        #region Member Variables
        private readonly IProtocolOption m_100OpticalSoftwareOption;
        private readonly IProtocolOption m_1GigElectricalSoftwareOption;
        private readonly IProtocolOption m_1GigOpticalSoftwareOption;
        private readonly IProtocolOption m_10GLanSoftwareOption;
        private readonly IProtocolOption m_10GWanSoftwareOption;

        #endregion

        #region Constructors
        
		/// <summary>
		/// construction
		/// </summary>
        public InterfaceCapabilities86x(IProtocolOption _100OpticalSoftwareOption,
                                        IProtocolOption _1GigElectricalSoftwareOption,
                                        IProtocolOption _1GigOpticalSoftwareOption,
                                        IProtocolOption _10GLanSoftwareOption,
                                        IProtocolOption _10GWanSoftwareOption)
        {
            // No argument is null-checked here; each option is stored as given and only reaches
            // IsOptionEnabled when its getter runs.
            m_100OpticalSoftwareOption = _100OpticalSoftwareOption;
            m_1GigElectricalSoftwareOption = _1GigElectricalSoftwareOption;
            m_1GigOpticalSoftwareOption = _1GigOpticalSoftwareOption;
            m_10GLanSoftwareOption = _10GLanSoftwareOption;
            m_10GWanSoftwareOption = _10GWanSoftwareOption;
        }
        #endregion

		#region IInterfaceCapabilities

		/// <summary>
		/// property _100BaseFXEnabled
		/// </summary>
		public bool _100BaseFXEnabled
		{
			get
			{
                // Fed by the first constructor argument, the 100 optical option.
                return IsOptionEnabled(this.m_100OpticalSoftwareOption);
			}
		}
		/// <summary>
		/// property _1000BaseTEnabled
		/// </summary>
		public bool _1000BaseTEnabled
		{
			get
			{
                // 1000BASE-T is the electrical gigabit rate, so it reads the 1 Gig electrical
                // option.
                return IsOptionEnabled(this.m_1GigElectricalSoftwareOption);
			}
		}

		/// <summary>
		/// property _1000BaseXEnabled
		/// </summary>
		public bool _1000BaseXEnabled
		{
			get
			{
                // Paired with the 1 Gig optical option rather than the electrical one.
                return IsOptionEnabled(this.m_1GigOpticalSoftwareOption);
			}
		}

		/// <summary>
		/// property _10GbLanRateEnabled
		/// </summary>
		public bool _10GbLanRateEnabled
		{
			get
			{
                // The LAN and WAN 10 Gb rates read separate options, so either can be on without
                // the other.
                return IsOptionEnabled(this.m_10GLanSoftwareOption);
			}
		}

		/// <summary>
		/// property _10GbWanRateEnabled
		/// </summary>
		public bool _10GbWanRateEnabled
		{
			get
			{
                return IsOptionEnabled(this.m_10GWanSoftwareOption);
			}
		}
		#endregion
	}
}
