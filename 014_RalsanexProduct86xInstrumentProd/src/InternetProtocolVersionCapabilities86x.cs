/*
 * Reports which IP versions a module may use. IPv4 is unconditionally available, while IPv6
 * depends on a single software option checked through the inherited IsOptionEnabled.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
	using Ralsanex.Protocol.DetectionTypes;
	using Ralsanex.Protocol.ModuleDetection86xTypes;
    using Ralsanex.Protocol.Capability.Framework;

    /// <summary>
	/// class InternetProtocolVersionCapabilities
	/// </summary>
	public class InternetProtocolVersionCapabilities86x : Capabilities, IInternetProtocolVersionCapabilities
	{
        #region MemberVariables
        private readonly IProtocolOption m_ipV6SoftwareOption;
        #endregion

        #region Constructors

        /// <summary>
		/// constructor 
		/// </summary>
        public InternetProtocolVersionCapabilities86x(IProtocolOption ipV6SoftwareOption)
        {
            // Stored without a null check, unlike the manifest argument in the model-based
            // capability classes.
            m_ipV6SoftwareOption = ipV6SoftwareOption;
        }

        #endregion

		#region IInternetProtocolVersionCapabilities

		/// <summary>
		/// property IPv4VersionEnabled
		/// </summary>
		public bool IPv4VersionEnabled
		{
			get
			{
				// Constant true: no option or model name is consulted for IPv4, so it cannot be
				// turned off here.
				return true;
			}
		}
		/// <summary>
		/// property IPv6VersionEnabled
		/// </summary>
		public bool IPv6VersionEnabled
		{
			get
			{
                return IsOptionEnabled(this.m_ipV6SoftwareOption);
			}
		}
		#endregion
	}
}
