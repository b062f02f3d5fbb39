using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.Stream.Presentation
{
    /// <summary>
    /// The traffic stream configuration string loader.
    /// </summary>
    public class TrafficStreamStringLoader : StringLoader, ITrafficStreamStringLoader
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TrafficStreamStringLoader"/> class.
        /// </summary>
        /// <param name="globalizationServices"><see cref="IGlobalizationServices"/>.</param>
        public TrafficStreamStringLoader(IGlobalizationServices globalizationServices) :
             base(globalizationServices) { }
        #endregion

        #region Presentation Strings
        /// <summary>
        /// Gets the source IP address string.
        /// </summary>
        /// <value>
        /// The source IP address string.
        /// </value>
        public string SourceIPAddress
        {
            get
            {
                // The source address labels come from the ping language table rather than the
                // stream table, so changes to those ping entries also change these labels.
                return GetString(LanguagePing.ID, "Ping.SourceIPAddress");
            }
        }

        /// <summary>
        /// Gets the source link local ip v6 address.
        /// </summary>
        /// <value>
        /// The source link local ip v6 address.
        /// </value>
        public string SourceLinkLocalIPv6Address
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.SourceLinkLocalIPv6Address");
            }
        }

        /// <summary>
        /// Gets the source global ip v6 address.
        /// </summary>
        /// <value>
        /// The source global ip v6 address.
        /// </value>
        public string SourceGlobalIPv6Address
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.SourceGlobalIPv6Address");
            }
        }

        /// <summary>
        /// Gets the framing string.
        /// </summary>
        /// <value>
        /// The framing string.
        /// </value>
        public string Framing
        {
            get
            {
                // Shared labels such as framing and rate unit come from the common design table
                // and are reused across protocols.
                return GetString(LanguageDesign.ID, "Design.Common.Framing");
            }
        }

        /// <summary>
        /// Gets the TX rate string.
        /// </summary>
        /// <value>
        /// The TX rate string.
        /// </value>
        public string TxRate
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.TxRate");
            }
        }

        /// <summary>
        /// Gets the frame size string.
        /// </summary>
        /// <value>
        /// The frame size string.
        /// </value>
        public string FrameSize
        {
            get
            {
                // The label is composed from two localized strings, so each part follows the
                // current language; for example "Frame Size" and "Bytes" give "Frame Size
                // (Bytes)".
                string frameSize = GetString(LanguageStream.ID, "Stream.FrameSize");
                string bytes = GetString(LanguageDesign.ID, "Design.Common.Bytes");

                // The parenthesized pattern is fixed here rather than localized, so every language
                // shows the unit in brackets after the label.
                return string.Format("{0} ({1})", frameSize, bytes);
            }
        }

        /// <summary>
        /// Gets the destination mac address string.
        /// </summary>
        /// <value>
        /// The destination mac address string.
        /// </value>
        public string DestinationMacAddress
        {
            get
            {
                return GetString(LanguageDesign_Ethernet.ID, "Design.Ethernet.DestinationMacAddress");
            }
        }

        /// <summary>
        /// Gets the abbreviated destination mac address string.
        /// </summary>
        /// <value>
        /// The abbreviated destination mac address string.
        /// </value>
        public string DestMacAddress
        {
            get
            {
                // The abbreviated labels use separate "Stream.Abbreviate" keys, so short and long
                // forms can be translated independently.
                return GetString(LanguageStream.ID, "Stream.Abbreviate.DestinationMacAddress");
            }
        }

        
        /// <summary>
        /// Gets the resolve mac address string.
        /// </summary>
        /// <value>
        /// The resolve mac address string.
        /// </value>
        public string ResolveMacAddress
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.ResolveMACAddress");
            }
        }
        
        /// <summary>
        /// Gets the destination ip address string.        
        /// </summary>
        /// <value>
        /// The destination ip address string.
        /// </value>
        public string DestinationIpAddress
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.DestinationIpAddress");
            }
        }

        /// <summary>
        /// Gets the abbreviated destination ip address string.        
        /// </summary>
        /// <value>
        /// The abbreviated destination ip address string.
        /// </value>
        public string DestIpAddress
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.Abbreviate.DestinationIpAddress");
            }
        }

        /// <summary>
        /// Gets the TTL string.
        /// </summary>
        /// <value>
        /// The TTL string.
        /// </value>
        public string TTL
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.TTL");
            }
        }


        /// <summary>
        /// Gets the TOSDS_config string.
        /// </summary>
        /// <value>
        /// The TOSDS_config string.
        /// </value>
        public string TosDsConfig
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.TOSDSConfig");
            }
        }

        /// <summary>
        /// Gets the destination udp port string.
        /// </summary>
        /// <value>
        /// The destination udp port string.
        /// </value>
        public string DestinationUdpPort
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.DestinationUdpPort");
            }
        }

        /// <summary>
        /// Gets the abbreviated destination udp port string.
        /// </summary>
        /// <value>
        /// The abbreviated destination udp port string.
        /// </value>
        public string DestUdpPort
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.Abbreviate.DestinationUdpPort");
            }
        }

        /// <summary>
        /// Gets the source udp port string.        
        /// </summary>
        /// <value>
        /// The source udp port string.
        /// </value>
        public string SourceUdpPort
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.SourceUdpPort");
            }
        }


        /// <summary>
        /// Gets the udp port string.        
        /// </summary>
        /// <value>
        /// The udp port string.
        /// </value>
        public string UdpPort
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.UdpPort");
            }
        }



        /// <summary>
        /// Gets the rate Unit string.
        /// </summary>
        /// <value>
        /// The rate Unit string.
        /// </value>
        public string RateUnit
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Common.RateUnit");
            }
        }

        /// <summary>
        /// Gets the quick ping string.
        /// </summary>
        /// <value>
        /// The quick ping string.
        /// </value>
        public string QuickPing
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.Title.QuickPing");
            }
        }
       
        /// <summary>
        /// Gets the hopLimit string.
        /// </summary>
        /// <value>
        /// The hop limit string.        
        /// </value>
        public string HopLimit
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.HopLimit");
            }
        }
       
        /// <summary>
        /// Gets the traffic class string.
        /// </summary>
        /// <value>
        /// The traffic class string.        
        /// </value>
        public string TrafficClass
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.TrafficClass");
            }
        }

        /// <summary>
        /// Gets the source mac address string.
        /// </summary>
        /// <value>
        /// The source mac address string.        
        /// </value>
        public string SourceMacAddress
        {
            get
            {
                // The source MAC label is taken from the MAC language table, unlike the
                // destination MAC label, which comes from the Ethernet design table.
                return GetString(LanguageMac.ID, "Mac.SourceMacAddress");
            }
        }

        /// <summary>
        /// Gets the bandwidth unit item.
        /// </summary>
        /// <param name="bandwidthRateUnit">The bandwidth rate unit.</param>
        /// <returns>Returns the bandwidth unit as a parsable string.</returns>
        public string GetBandwidthUnitItem(SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            // The resource key is built from the enum member name, so renaming a BandwidthRateUnit
            // member changes the key and needs a matching "Design.Unit.<name>" entry in the
            // language resources.
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", bandwidthRateUnit.ToString()));
        }

        /// <summary>
        /// Gets the resolve mac address state item.
        /// </summary>
        /// <param name="resolveMacAddressState">State of the resolve mac address.</param>
        /// <returns>Returns the state as a parsable string.</returns>
        public string GetResolveMacAddressStateItem(string resolveMacAddressState)
        {
            // The state text is appended to the key unchanged, so the caller must pass a value
            // whose spelling and case match an existing resource entry.
            return GetString(LanguageStream.ID, string.Format("Stream.TrafficStreamMacResolvedDestAddrState.{0}", resolveMacAddressState));
        }

        /// <summary>
        /// Gets the TOS DS item.
        /// </summary>
        /// <param name="tosDsStatus">The status of the shown value.</param>
        /// <returns>Either the TOS or DS as a string.</returns>
        public string GetTosDsItem(bool tosDsStatus)
        {
            // Comparing the string form against bool.TrueString picks "DS" for true and "TOS" for
            // false; the result is the same as testing the bool directly.
            return GetString(LanguageStream.ID, string.Format("Stream.{0}", tosDsStatus.ToString() == bool.TrueString ? "DS" : "TOS"));
        }

        /// <summary>
        /// Gets the framing item.
        /// </summary>
        /// <param name="isLayer3Enabled">This value determines what kind of framing is currently active, where 'true' is layer 3 and 'false' is layer 2 / 4.</param>
        /// <returns>He framing type as a string.</returns>
        public string GetFramingItem(bool isLayer3Enabled)
        {
            // True selects the EthernetIII resource and false the EthernetII one; both keys sit
            // under the same "Stream.TrafficStreamDataLinkLayer" prefix.
            return GetString(LanguageStream.ID, string.Format("Stream.TrafficStreamDataLinkLayer.{0}", isLayer3Enabled ? "TrafficStreamDataLinkLayerEthernetIII" : "TrafficStreamDataLinkLayerEthernetII"));
        }

        /// <summary>
        /// Gets the IPv6 framing item.
        /// </summary>
        /// <param name="isLayer3Enabled">if set to <c>true</c> [is layer3 enabled].</param>
        public string GetIPv6FramingItem(bool isLayer3Enabled)
        {
            // The IPv6 variant differs from GetFramingItem only in the true branch, which selects
            // EthernetVI; false still falls back to the EthernetII entry.
            return GetString(LanguageStream.ID, string.Format("Stream.TrafficStreamDataLinkLayer.{0}", isLayer3Enabled ? "TrafficStreamDataLinkLayerEthernetVI" : "TrafficStreamDataLinkLayerEthernetII"));
        }

        /// <summary>
        /// Gets the flow label.
        /// </summary>
        public string FlowLabel
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.FlowLabel");
            }
        }

        /// <summary>
        /// Gets the souce destination UDP port.
        /// </summary>
        /// <value>
        /// The souce destination UDP port.
        /// </value>
        public string SourceDestinationUDPPort
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.SourceDestinationUDPPort");
            }
        }

        /// <summary>
        /// Gets the tos ds format item.
        /// </summary>
        /// <param name="tosDsFormater">format selector for TOS/DS</param>
        /// <returns>Either the TOS or DS as a string.</returns>
        public string GetTosDsFormatItem(SuiConversion.TosDsFormater tosDsFormater)
        {
            // As with the bandwidth unit, the enum member name becomes part of the key, so each
            // TosDsFormater member needs its own "Stream.TosDsFormater.<name>" resource.
            return GetString(LanguageStream.ID, string.Format("Stream.TosDsFormater.{0}", tosDsFormater.ToString()));
        }

        /// <summary>
        /// Gets the destination ipv6 address.
        /// </summary>
        public string DestinationIpv6Address
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.DestinationIpv6Address");
            }
        }

        #endregion
    }
}
