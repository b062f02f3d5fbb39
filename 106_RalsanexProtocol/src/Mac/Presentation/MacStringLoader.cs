using System;
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.Mac.Presentation
{
    /// <summary>
    /// Loads the strings for the Mac pages
    /// </summary>
    public class MacStringLoader : StringLoader, IMacStringLoader
    {
        #region Constructor

        /// <summary>
        /// Strings are looked up on each property read, so a language change shows on the next read
        /// with no reload here.
        /// </summary>
        public MacStringLoader(IGlobalizationServices globalizationServices) : base(globalizationServices)
        {            
        }
        #endregion

        #region IMacStringLoader Members

        /// <summary>
        /// Gets String for Rx Rate Title in Traffic
        /// </summary>
        public string RxRate
        {
            // Key casing differs between entries ("RXRate" here, "RxCount" below); keys must match
            // the resource table exactly, so copy them as they stand.
            get { return GetString(LanguageMac.ID, "Mac.Stats.RXRate"); }
        }

        /// <summary>
        /// Gets String for Pause Time
        /// </summary>
        public string PauseTime
        {
            get { return GetString(LanguageMac.ID, "Mac.FlowControl.Stats.PauseTime"); }
        }

        /// <summary>
        /// Gets String for Frame Count
        /// </summary>
        public string FrameCount
        {
            get { return GetString(LanguageMac.ID, "Mac.FlowControl.Stats.FrameCount"); }
        }

        /// <summary>
        /// Gets String for Rx COlumn Header
        /// </summary>
        public string RxColumnHeader
        {
            get { return GetString(LanguageMac.ID, "Mac.FlowControl.Stats.RxColumnHeader"); }
        }

        /// <summary>
        /// Gets String for the Unit Label
        /// </summary>
        public string UnitLabel
        {
            get { return GetString(LanguageMac.ID, "Mac.FlowControl.Stats.Unit"); }
        }

        /// <summary>
        /// Returns the value for Rx Count Mac
        /// </summary>
        public string RXCount
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.RxCount"); }
        }

        /// <summary>
        /// Returns the value for Tx Rate Mac
        /// </summary>
        public string TxRate
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.TXRate"); }
        }

        /// <summary>
        /// Returns the value for Utilization Rate
        /// </summary>
        public string Utilization
        {
            // Utilization, FrameRate and Bandwidth share the RX rate label, so changing RxRate's
            // key renames all four on screen.
            get { return RxRate; }
        }

        /// <summary>
        /// Returns the value for Utilization Tx
        /// </summary>
        public string UtilizationTx
        {
            // UtilizationTx and BandwidthTx share the TX rate label, so changing TxRate's key
            // renames all three.
            get { return TxRate; }
        }

        /// <summary>
        /// Returns the value for Frame Rate
        /// </summary>
        public string FrameRate
        {
            get { return RxRate; }
        }

        /// <summary>
        /// Returns the value for Bandwidth
        /// </summary>
        public string Bandwidth
        {
            get { return RxRate; }
        }

        /// <summary>
        /// Returns the value for Bandwidth Tx
        /// </summary>
        public string BandwidthTx
        {
            get { return TxRate; }
        }
        /// <summary>
        /// Frame Check Sequence (FCS)
        /// </summary>
        public string FCS
        {
            // Frame error labels come from the shared Ethernet alarms table rather than the Mac
            // table, so they match the alarm pages.
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.BadFcs"); }
        }
        /// <summary>
        /// Alignment 
        /// </summary>
        public string Alignment
        {
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Alignment"); }
        }
        /// <summary>
        /// Jabber 
        /// </summary>
        public string Jabber
        {
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Jabber"); }
        }
        /// <summary>
        /// Runt 
        /// </summary>
        public string Runt
        {
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Runt"); }
        }
        /// <summary>
        /// Oversize 
        /// </summary>
        public string Oversize
        {
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Oversize"); }
        }
        /// <summary>
        /// Undersize
        /// </summary>
        public string Undersize
        {
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Undersize"); }
        }
        /// <summary>
        /// Collision
        /// </summary>
        public string Collision
        {
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Collision"); }
        }
        /// <summary>
        /// ExcessiveCollision
        /// </summary>
        public string ExcessiveCollision
        {
            // The key is shortened to "ExcColl" even though the property name is spelled out.
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.ExcColl"); }
        }
        /// <summary>
        /// LateCollision 
        /// </summary>
        public string LateCollision
        {
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.LateColl"); }
        }

        /// <summary>
        /// Errors 
        /// </summary>
        public string Errors
        {
            // Generic words such as Errors, Count and Rate are taken from the common design table
            // so every page uses the same wording.
            get { return GetString(LanguageDesign.ID, "Design.Common.Errors"); }
        }

        /// <summary>
        /// Count 
        /// </summary>
        public string Count
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Count"); }
        }

        /// <summary>
        /// Rate 
        /// </summary>
        public string Rate
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Rate"); }
        }

        /// <summary>
        /// TotalTxFrameCount
        /// </summary>
        public string TotalTxFrameCount
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.TotalTxFrameCount"); }
        }

        /// <summary>
        /// TotalRxFrameCount
        /// </summary>
        public string TotalRxFrameCount
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.TotalRxFrameCount"); }
        }

        /// <summary>
        /// TotalTx
        /// </summary>
        public string TotalTx
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.TotalTx"); }
        }

        /// <summary>
        /// TotalRx
        /// </summary>
        public string TotalRx
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.TotalRx"); }
        }

        #region Traffic Analyzer
        /// <summary>
        /// Gets the Rate Unit String
        /// </summary>
        public string RateUnit
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.RateUnit"); }
        }

        /// <summary>
        /// Multicast in Traffic Analyzer
        /// </summary>
        public string Multicast
        {
            get { return GetString(LanguageMac.ID, "Mac.Frames.Multicast"); }
        }
        /// <summary>
        /// Broadcast in Traffic Analyzer
        /// </summary>
        public string Broadcast
        {
            get { return GetString(LanguageMac.ID, "Mac.Frames.Broadcast"); }
        }
        /// <summary>
        /// Unicast in Traffic Analyzer
        /// </summary>
        public string Unicast
        {
            get { return GetString(LanguageMac.ID, "Mac.Frames.Unicast"); }
        }

        /// <summary>
        /// Non Unicast in Traffic Analyzer
        /// </summary>
        public string NonUnicast
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames.NonUnicast"); }
        }

        /// <summary>
        /// Pause Led in Traffic Analyzer
        /// </summary>
        public string PauseLed
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stats.PauseFrame"); }
        }

        /// <summary>
        /// Percent in Unit in Traffic analyzer
        /// </summary>
        public string Percent
        {
            get { return GetString(LanguageDesign.ID, "Design.Unit.Percent"); }
        }

        /// <summary>
        /// Unit in Traffic analyzer
        /// </summary>
        public string Unit
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Unit"); }
        }

        /// <summary>
        /// Frames1519toMax in Traffic analyzer
        /// </summary>
        public string Frames1519toMax
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames1519toMax"); }
        }

        /// <summary>
        /// Frames1024to1518 in Traffic analyzer
        /// </summary>
        public string Frames1024to1518
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames1024to1518"); }
        }

        /// <summary>
        /// Frames512to1023 in Traffic analyzer
        /// </summary>
        public string Frames512to1023
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames512to1023"); }
        }

        /// <summary>
        /// Frames256to511 in Traffic analyzer
        /// </summary>
        public string Frames256to511
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames256to511"); }
        }

        /// <summary>
        /// Frames128to255 in Traffic analyzer
        /// </summary>
        public string Frames128to255
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames128to255"); }
        }

        /// <summary>
        /// Frames65to127 in Traffic analyzer
        /// </summary>
        public string Frames65to127
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames65to127"); }
        }

        /// <summary>
        /// FramesEqual64 in Traffic analyzer
        /// </summary>
        public string FramesEqual64
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.FramesEqual64"); }
        }

        /// <summary>
        /// FramesLess64in Traffic analyzer
        /// </summary>
        public string FramesLess64
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.FramesLess64"); }
        }
        #endregion

        /// <summary>
        /// Gets the Total string for Code and Power Evaluation.
        /// </summary>
        public string Total
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Total"); }
        }

        /// <summary>
        /// Return Pause Frames String
        /// </summary>
        public string PauseFrames
        {
            get { return GetString(LanguageMac.ID, "Mac.FlowControl.Stats.PauseFrames"); }
        }

        /// <summary>
        /// Return Abort Frames String
        /// </summary>
        public string AbortFrames
        {
            get { return GetString(LanguageMac.ID, "Mac.FlowControl.Stats.AbortFrames"); }
        }

        /// <summary>
        /// Get "Maximum"
        /// </summary>
        public string Maximum
        {
            // Reuses the RFC results label so "Maximum" reads the same as on those pages.
            get { return GetString(LanguageRfc.ID, "Rfc.Results.Displayed.Maximum"); }
        }

        /// <summary>
        /// Gets TotalRxRateString
        /// </summary>
        public string TotalRXRate
        {
            // Taken from the stream table, not the Mac table.
            get { return GetString(LanguageStream.ID, "Stream.TotalRXRate"); }
        }

        #region Commands

        /// <summary>
        /// Time
        /// </summary>
        public string Time
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Time"); }
        }

        #endregion

        /// <summary>
        /// Get the bandwitdth unit
        /// </summary>
        public string GetBandwidthUnitItem(BandwidthRateUnit bandwidthRateUnit)
        {
            // The key is built from the enum member name, so each BandwidthRateUnit member needs a
            // matching "Design.Unit.<name>" entry; renaming a member breaks its lookup.
            return GetString(LanguageDesign.ID, String.Format("Design.Unit.{0}", bandwidthRateUnit.ToString()));
        }

        /// <summary>
        /// Get the pause time unit string
        /// </summary>
        public string GetPauseTimeUnitItem(string pauseTimeUnit)
        {
            // The caller's text goes into the key as given, so it must match a
            // "Design.Unit.<name>" entry exactly, including case.
            return GetString(LanguageDesign.ID, String.Format("Design.Unit.{0}", pauseTimeUnit));
        }

        #endregion
    }
}
