using System;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Ping.Presentation
{
    /// <summary>
    /// Defines the strings for presentation module.
    /// </summary>
    public class PingStringLoader : StringLoader, IPingStringLoader
    {
        /// <summary>
        /// Initializes a new instance
        /// of the <see cref="PingStringLoader"/> class.
        /// </summary>
        /// <param name="globalizationServices">The globalization services.</param>
        public PingStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        { }

        /// <summary>
        /// Gets the string for the "No" property.
        /// </summary>
        public string Number
        {
            get
            {
                // The abbreviation key is shared from the design module, so renaming it there
                // changes this label too.
                return GetString(LanguageDesign.ID, "Design.Common.No");
            }
        }

        /// <summary>
        /// Gets the string for the "Status" property.
        /// </summary>
        public string Status
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Common.Status");
            }
        }

        /// <summary>
        /// Gets the string for the "Replied From" property.
        /// </summary>
        public string RepliedFrom
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.Results.RepliedFrom");
            }
        }

        /// <summary>
        /// Gets the string for the "Bytes" property.
        /// </summary>
        public string Bytes
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Common.Bytes");
            }
        }

        /// <summary>
        /// Gets the string for the "Time" property.
        /// </summary>
        public string Time
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Common.Time");
            }
        }

        /// <summary>
        /// Gets the string for the "Time to Live" property.
        /// </summary>
        public string TTL
        {
            get
            {
                // TTL and TimeToLive read the same resource key, so both labels always show
                // identical text.
                return GetString(LanguageDesign_Ethernet.ID, "Design.Ethernet.Ttl");
            }
        }

        /// <summary>
        /// Gets the string for "IP Address" property.
        /// </summary>
        public string IPAddress
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.IPAddress");
            }
        }

        /// <summary>
        /// Gets the string for "IPv6 Address" property.
        /// </summary>
        public string IPv6Address
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.IPv6Address");
            }
        }

        /// <summary>
        /// Gets the string for the "Timeout" property.
        /// </summary>
        public string Timeout
        {
            get
            {
                // Builds "label (unit)" from two separate lookups; a missing unit key still leaves
                // the parentheses in place.
                return String.Format("{0} ({1})", GetString(LanguagePing.ID, "Ping.State.PingStateTimeout"), GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms"));
            }
        }

        /// <summary>
        /// Gets the string for the "Time Delay" property.
        /// </summary>
        public string Delay
        {
            get
            {
                return String.Format("{0} ({1})", GetString(LanguageDesign.ID, "Design.Statistics.Delay"), GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms"));
            }
        }

        /// <summary>
        /// Gets the string for the "Data Size" property.
        /// </summary>
        public string DataSize
        {
            get
            {
                return String.Format("{0} ({1})", GetString(LanguagePing.ID, "Ping.Configuration.DataSize"),
                    GetString(LanguageDesign.ID, "Design.Unit.Bytes"));
            }
        }

        /// <summary>
        /// Gets the string for the "Time to Live" property.
        /// </summary>
        public string TimeToLive
        {
            get
            {
                return GetString(LanguageDesign_Ethernet.ID, "Design.Ethernet.Ttl");
            }
        }

        /// <summary>
        /// Gets the string for the "Type of Service" property.
        /// </summary>
        public string TypeOfService
        {
            get
            {
                // Type of service label comes from the stream module's IP TOS/DS key, not from the
                // ping resources.
                return GetString(LanguageStream.ID, "Stream.IPTOSDS");
            }
        }

        /// <summary>
        /// Gets the string for the "Attempts" property.
        /// </summary>
        public string Attempts
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.Configuration.Attempts");
            }
        }

        /// <summary>
        /// Gets the string for the "Flow Label" property.
        /// </summary>
        public string FlowLabel
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.FlowLabel");
            }
        }

        /// <summary>
        /// Gets the string for the "Packets Transmitted" property.
        /// </summary>
        public string PacketsTransmitted
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.Statistics.PacketsTransmitted");
            }
        }

        /// <summary>
        /// Gets the string for the "Packets Received" property.
        /// </summary>
        public string PacketsReceived
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.Statistics.PacketsReceived");
            }
        }

        /// <summary>
        /// Gets the string for the "Percentage Lost" property.
        /// </summary>
        public string PercentageLost
        {
            get
            {
                // The format string is split only by concatenation; it yields the same "{0} ({1})"
                // layout as the other unit labels.
                return String.Format("{0} " + "({1})", GetString(LanguagePing.ID, "Ping.Statistics.PercentageLost"), GetString(LanguageDesign.ID, "Design.Unit.Percent"));
            }
        }

        /// <summary>
        /// Gets the string for the "Minimum Round Trip Time" property.
        /// </summary>
        public string MinimumRoundTripTime
        {
            get
            {
                return String.Format("{0} ({1})", GetString(LanguagePing.ID, "Ping.Statistics.MinRoundTrip"), GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms"));
            }
        }

        /// <summary>
        /// Gets the string for the "Maximum Round Trip Time" property.
        /// </summary>
        public string MaximumRoundTripTime
        {
            get
            {
                return String.Format("{0} ({1})", GetString(LanguagePing.ID, "Ping.Statistics.MaxRoundTrip"), GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms"));
            }
        }

        /// <summary>
        /// Gets the string for the "Average Round Trip Time" property.
        /// </summary>
        public string AverageRoundTripTime
        {
            get
            {
                return String.Format("{0} ({1})", GetString(LanguagePing.ID, "Ping.Statistics.AvgRoundTrip"), GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms"));
            }
        }

        /// <summary>
        /// Gets the string for the "Report" property.
        /// </summary>
        public string Report
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Presentation.Report");
            }
        }

        /// <summary>
        /// Gets the string for the "Quick Ping" tittle.
        /// </summary>
        public string QuickPing
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.Title.QuickPing");
            }
        }
        /// <summary>
        /// Gets the string for the quick ping result.
        /// </summary>
        public string QuickPingResult
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.Statistics.QuickPingResult");
            }
        }
        /// <summary>
        /// Gets the string for the "Please Wait... Pinging is in progress" property.
        /// </summary>
        public string QuickPingInProgress
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.Message.QuickPingInProgress");
            }
        }
        
        /// <summary>
        /// Gets the string for the "Hop Limit" property.
        /// </summary>
        public string HopLimit
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.HopLimit");
            }
        }

        /// <summary>
        /// Gets the string for the "Traffic Class" property.
        /// </summary>
        public string TrafficClass
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.TrafficClass");
            }
        }
        /// <summary>
        /// Gets the string for the "Source IP Address" property.
        /// </summary>
        public string SourceIPAddress
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.SourceIPAddress");
            }
        }

        /// <summary>
        /// Gets the string for the "Source Link Local IPv6 Address" property.
        /// </summary>
        public string SourceLinkLocalIPv6Address
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.SourceLinkLocalIPv6Address");
            }
        }

        /// <summary>
        /// Gets the string for the "Source Global IPv6 Address" property.
        /// </summary>
        public string SourceGlobalIPv6Address
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.SourceGlobalIPv6Address");
            }
        }
        #region IPingStringLoader Members
        /// <summary>
        /// Gets the string for the Ipv4Config.
        /// </summary>
        public string IPv4Config
        {
            get { return GetString(LanguageStream.ID, "Stream.IPv4Config"); }
        }

        /// <summary>
        /// Gets the string for the Ipv6Config.
        /// </summary>
        public string IPv6Config
        {
            get { return GetString(LanguageStream.ID, "Stream.IPv6Config"); }

        }
        #endregion
        #region IPingStringLoader Members


        /// <summary>
        /// Gets the string for the ipv4 ping  result string.
        /// if ipv4 ping is sucessful loads "successful" string
        /// if ipv4 ping is not sucessfu loads FAILED string
        /// </summary>
        /// <param name="isPingSuccessful"></param>
        /// <returns></returns>
        public string GetQuickPingResultItem(bool isPingSuccessful)
        {
            // The key is built at run time, so resources must contain both
            // "Design.Result.Successful" and "Design.Result.Failed".
            return GetString(LanguageDesign.ID, string.Format("Design.Result.{0}", isPingSuccessful ? "Successful" : "Failed"));
        }
        #endregion
        /// <summary>
        /// Gets the Attempt Status Item enum.
        /// </summary>
        /// <param name="attemptStatus"></param>
        /// <returns>string message</returns>
        public string GetAttemptStatusItem(bool attemptStatus)
        {
            // Comparing ToString() values is equivalent to testing the bool itself; true maps to
            // "Continuous", false to "nAttempt".
            return GetString(LanguagePing.ID, string.Format("Ping.Attempts.{0}", attemptStatus.ToString() == true.ToString() ? "Continuous" : "nAttempt"));
        }
        /// <summary>
        /// Gets the Ping State Enum
        /// </summary>
        /// <param name="pingState"></param>
        /// <returns>string value</returns>
        public string GetPingStateItem(string pingState)
        {
            // The key is built from the state name, e.g. "Success" gives
            // "Ping.State.Abbreviate.Success"; every state name passed in needs a matching
            // resource.
            return GetString(LanguagePing.ID, string.Format("Ping.State.Abbreviate.{0}", pingState));
        }

        /// <summary>
        /// Gets the string for the "Details" property.
        /// </summary>
        public string Detail
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Details"); }
        }

    }
}
