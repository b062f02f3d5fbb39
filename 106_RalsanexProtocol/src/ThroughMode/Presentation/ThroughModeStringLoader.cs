/*
 * Supplies the localized labels for the through-mode statistics, alarm and report displays. Each
 * property or method calls the inherited GetString with a language resource ID and one key, and
 * the base class is built around the globalization services passed to the constructor. Most
 * members return one lookup as is. A few join two lookups with a unit in parentheses or after a
 * space, and some simply reuse another property. Two methods build their key at run time from a
 * unit name, so the key's suffix depends on the text or enum name they receive.
 */
namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    /// <summary>
    /// Implements IThroughModeStringLoader, so callers holding the interface get these same
    /// lookups. The class keeps no state of its own beyond the base class, and each getter calls
    /// GetString again on every read.
    /// </summary>
    public class ThroughModeStringLoader : Design.Presentation.StringLoader, IThroughModeStringLoader
    {
        /// <summary>
        /// The services go straight to the base StringLoader, which every GetString call below
        /// relies on.
        /// </summary>
        public ThroughModeStringLoader(Design.Presentation.IGlobalizationServices globalizationServices) : base(globalizationServices)
        {
        }

        /// <summary>
        /// Read from the Mac resource set, not the through-mode one; FrameRate and Bandwidth below
        /// return this same text.
        /// </summary>
        public string RxRate
        {
            get { return GetString(Design.Presentation.LanguageMac.ID, "Mac.Stats.RXRate"); }
        }

        public string PauseTime
        {
            get
            {
                return GetString(Design.Presentation.LanguageMac.ID, "Mac.FlowControl.Stats.PauseTime");
            }
        }
        public string RXCount
        {
            get
            {
                return GetString(Design.Presentation.LanguageMac.ID, "Mac.Stats.RxCount");
            }
        }

        /// <summary>
        /// UtilizationTx and BandwidthTx below return this same text, so changing this key changes
        /// all three labels.
        /// </summary>
        public string TxRate
        {
            get { return GetString(Design.Presentation.LanguageMac.ID, "Mac.Stats.TXRate"); }
        }

        public string Utilization
        {
            // Joins two through-mode lookups into one label: a utilization text "Utilization" and
            // a percentage text "%" give "Utilization (%)".
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Stats.Utilization") +" ("+ GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Stats.Percentage")+")"; }
        }

        public string UtilizationTx
        {
            // Has no key of its own and returns TxRate, so it always shows the transmit rate text.
            get { return TxRate; }
        }

        public string FrameRate
        {
            // FrameRate and Bandwidth both return RxRate, so they show the receive rate text and
            // have no dedicated entry of their own; FrameRatefps and RxRateMbps further down do
            // have their own keys.
            get { return RxRate; }
        }

        public string Bandwidth
        {
            get { return RxRate; }
        }

        public string BandwidthTx
        {
            // Transmit counterpart of Bandwidth, returning TxRate.
            get { return TxRate; }
        }

        public string FCS
        {
            // This and the error labels that follow read the Ethernet alarms-and-errors resource
            // set, each by its own key.
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.BadFcs"); }
        }

        public string Alignment
        {
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Alignment"); }
        }

        public string Jabber
        {
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Jabber"); }
        }

        public string JabberGiant
        {
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.JabberGiant"); }
        }

        public string Runt
        {
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Runt"); }
        }

        public string Oversize
        {
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Oversize"); }
        }

        public string Undersize
        {
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Undersize"); }
        }

        public string Collision
        {
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Collision"); }
        }

        public string ExcessiveCollision
        {
            // The key uses the shortened form "ExcColl" rather than the property name;
            // LateCollision below does the same with "LateColl".
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.ExcColl"); }
        }

        public string LateCollision
        {
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.LateColl"); }
        }

        public string Errors
        {
            // General labels such as Errors, Count, Rate and Total come from the shared design
            // resource set rather than the through-mode one.
            get { return GetString(Design.Presentation.LanguageDesign.ID, "Design.Common.Errors"); }
        }

        public string Count
        {
            get { return GetString(Design.Presentation.LanguageDesign.ID, "Design.Statistics.Count"); }
        }

        public string Rate
        {
            get { return GetString(Design.Presentation.LanguageDesign.ID, "Design.Common.Rate"); }
        }

        public string TotalTxFrameCount
        {
            get { return GetString(Design.Presentation.LanguageMac.ID, "Mac.Stats.TotalTxFrameCount"); }
        }

        public string TotalRxFrameCount
        {
            get { return GetString(Design.Presentation.LanguageMac.ID, "Mac.Stats.TotalRxFrameCount"); }
        }

        public string RateUnit
        {
            get { return GetString(Design.Presentation.LanguageDesign.ID, "Design.Common.RateUnit"); }
        }

        public string Multicast
        {
            get { return GetString(Design.Presentation.LanguageMac.ID, "Mac.Frames.Multicast"); }
        }

        public string Broadcast
        {
            get { return GetString(Design.Presentation.LanguageMac.ID, "Mac.Frames.Broadcast"); }
        }

        public string Unicast
        {
            get { return GetString(Design.Presentation.LanguageMac.ID, "Mac.Frames.Unicast"); }
        }

        public string NonUnicast
        {
            get { return GetString(Design.Presentation.LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames.NonUnicast"); }
        }

        /// <summary>
        /// Reads the pause-frame statistic label from the traffic analyzer set.
        /// </summary>
        public string PauseLed
        {
            get { return GetString(Design.Presentation.LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stats.PauseFrame"); }
        }

        public string Percent
        {
            get { return GetString(Design.Presentation.LanguageDesign.ID, "Design.Unit.Percent"); }
        }

        public string Unit
        {
            get { return GetString(Design.Presentation.LanguageDesign.ID, "Design.Common.Unit"); }
        }

        public string Frames1519toMaxPort1
        {
            // "Port1" appears only in the property names of these frame-size labels; their keys
            // hold no port number, so the same text is returned whatever port they are shown for.
            get { return GetString(Design.Presentation.LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames1519toMax"); }
        }

        public string Frames1024to1518Port1
        {
            get { return GetString(Design.Presentation.LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames1024to1518"); }
        }

        public string Frames512to1023Port1
        {
            get { return GetString(Design.Presentation.LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames512to1023"); }
        }

        public string Frames256to511Port1
        {
            get { return GetString(Design.Presentation.LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames256to511"); }
        }

        public string Frames128to255Port1
        {
            get { return GetString(Design.Presentation.LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames128to255"); }
        }

        public string Frames65to127Port1
        {
            get { return GetString(Design.Presentation.LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames65to127"); }
        }

        public string FramesEqual64Port1
        {
            get { return GetString(Design.Presentation.LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.FramesEqual64"); }
        }

        public string FramesLess64Port1
        {
            get { return GetString(Design.Presentation.LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.FramesLess64"); }
        }

        public string Total
        {
            get { return GetString(Design.Presentation.LanguageDesign.ID, "Design.Statistics.Total"); }
        }

        public string PauseFrames
        {
            get { return GetString(Design.Presentation.LanguageMac.ID, "Mac.FlowControl.Stats.PauseFrames"); }
        }

        public string AbortFrames
        {
            get { return GetString(Design.Presentation.LanguageMac.ID, "Mac.FlowControl.Stats.AbortFrames"); }
        }

        public string Maximum
        {
            // Maximum, Current, Average and Minimum reuse the result-display labels of the Rfc
            // resource set.
            get { return GetString(Design.Presentation.LanguageRfc.ID, "Rfc.Results.Displayed.Maximum"); }
        }

        public string FrameCount
        {
            // FrameCount and TotalRXRate come from the Stream resource set.
            get { return GetString(Design.Presentation.LanguageStream.ID, "Stream.FrameCount"); }
        }

        public string TotalRXRate
        {
            get { return GetString(Design.Presentation.LanguageStream.ID, "Stream.TotalRXRate"); }
        }

        public string LinkDown 
        {
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.LinkDown"); }
        }

        public string Current
        {
            get { return GetString(Design.Presentation.LanguageRfc.ID, "Rfc.Results.Displayed.Current"); }
        }

        public string Average
        {
            get { return GetString(Design.Presentation.LanguageRfc.ID, "Rfc.Results.Displayed.Average"); }
        }

        public string Minimum
        {
            get { return GetString(Design.Presentation.LanguageRfc.ID, "Rfc.Results.Displayed.Minimum"); }
        }

        public string Port1Title
        {
            // The four port titles are separate entries. The alarm report joins Port1Title or
            // Port2Title with Seconds to head its port columns.
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Title.Port1"); }
        }

        public string Port2Title
        {
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Title.Port2"); }
        }

        public string Port1CountTitle
        {
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Title.Port1Count"); }
        }

        public string Port2CountTitle
        {
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Title.Port2Count"); }
        }

        public string RXPowerLevel
        {
            // Unlike the other unit labels, the dBm unit follows a single space with no
            // parentheses: a level text "RX Power Level" and unit "dBm" give "RX Power Level dBm".
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.RXPowerLevel") + " " + GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.RXPowerLevel.dBm"); }
        }

        public string Frequency
        {
            // The frequency label is followed by its MHz unit in parentheses; both parts are
            // through-mode lookups.
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Frequency") + " (" + GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Unit.MHz") + ")"; }
        }

        public string P1ToP2
        {
            // The "=>" sequence is part of the key itself, so the resource entry must carry it
            // exactly as written.
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.P1=>P2"); }
        }

        public string P2ToP1
        {
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.P2=>P1"); }
        }

        public string ReportP1ToP2
        {
            // Report variants of the direction labels, read from separate "Report." keys.
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Report.P1=>P2"); }
        }
        public string ReportP2ToP1
        {
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Report.P2=>P1"); }
        }

        public string RxRateMbps
        {
            // Both parts come from the through-mode set, unlike RxRate, which reads the Mac set.
            // The result takes the form "rate (unit)".
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Stats.RxRate") + " (" + GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Stats.Mbps") + ")"; }
        }

        public string FrameRatefps
        {
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Stats.FrameRate") + " (" + GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.Unit.fps") + ")"; }
        }

        public string ResultIn
        {
            get { return GetString(Design.Presentation.LanguageThroughMode.ID, "ThroughMode.ResultIn"); }
        }

        /// <summary>
        /// Builds the key from the caller's text: a unit name "ms" becomes "Design.Unit.ms". The
        /// text is inserted unchanged, so its spelling must match the resource key exactly.
        /// </summary>
        public string GetPauseTimeUnitItem(string pauseTimeUnit)
        {
            return GetString(Design.Presentation.LanguageDesign.ID, string.Format("Design.Unit.{0}", pauseTimeUnit));
        }

        public string GetBandwidthUnitItem(Design.Presentation.SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            // The enum member's name becomes the key suffix, so renaming a BandwidthRateUnit
            // member changes which entry is looked up. A value with no named member formats as its
            // number and gives a numeric suffix.
            return GetString(Design.Presentation.LanguageDesign.ID, string.Format("Design.Unit.{0}", bandwidthRateUnit.ToString()));
        }

        public string Symbol
        {
            // Symbol, LocalFault, RemoteFault and BlockError are further Ethernet alarm labels.
            // Alarms and Seconds come from the design set, and Seconds is the text the alarm
            // report uses in its column headers.
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Symbol"); }
        }

        public string LocalFault
        {
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.LocalFault"); }
        }

        public string RemoteFault
        {
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.RemoteFault"); }
        }

        public string Alarms
        {
            get { return GetString(Design.Presentation.LanguageDesign.ID, "Design.Common.Alarms"); }
        }

        public string Seconds
        {
            get { return GetString(Design.Presentation.LanguageDesign.ID, "Design.Statistics.Seconds"); }
        }

        public string BlockError
        {
            get { return GetString(Design.Presentation.LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.BlockErr"); }
        }
    }
}
