using System;
using System.Xml;
using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Implements the interface IAlarmSummary.
    /// For a list of supported interface, see Interfaces :  (IInstrumentObjectImplementsEquipment).
    /// </summary>
    public class QueryAlarmSummary : QueryBaseObject, IAlarmSummary {
        #region Constructor
        private static string ALARM_SUMMARY = "/AlarmSummary";
        private static string GLOBAL_ALARM = "/GlobalAlarm";
        private static string SDT_ALARM = "/SdtAlarm";
        private static string LOG_FULL_ALARM = "/LogFullAlarm";
        #region AlarmLevel
        private static string ALARM_DS1 = "/Ds1";
        private static string ALARM_DS3 = "/Ds3";
        private static string ALARM_E1 = "/E1";
        private static string ALARM_E2 = "/E2";
        private static string ALARM_E3 = "/E3";
        private static string ALARM_E4 = "/E4";
        private static string ALARM_GFP = "/Gfp";
        private static string ALARM_HOP = "/Hop";
        private static string ALARM_LAPS = "/Laps";
        private static string ALARM_LINE_MS = "/LineMs";
        private static string ALARM_LINK_LOSS = "/LinkLoss";
        private static string ALARM_LOP = "/Lop";
        private static string ALARM_ODU = "/Odu";
        private static string ALARM_OPU = "/Opu";
        private static string ALARM_OTU = "/Otu";
        private static string ALARM_PATTERN_BER = "/PatternBer";
        private static string ALARM_PATTERN_LSS = "/PatternLss";
        private static string ALARM_PHYSICAL_FREQ = "/Frequency";
        private static string ALARM_PHYSICAL_LOS = "/PhysicalLos";
        private static string ALARM_PHYSICAL_ERRORS = "/PhysicalErrors";
        private static string ALARM_SECTION_RS = "/SectionRs";
        private static string ALARM_TCM = "/Tcm";
        private static string ALARM_VCAT = "/Vcat";
        #endregion
        /// <summary>
        ///  This method is the constructor for the class QueryAlarmSummary.
        /// </summary>
        /// <param name="inputData">XMLDocument to query to extract result.</param>
        /// <param name="xPath">xPath corresponding to the content of the command</param>
        public QueryAlarmSummary(System.Xml.XmlDocument inputData, string xPath) : base(inputData, xPath + ALARM_SUMMARY) {
        }
        #endregion

        #region IAlarmSummary methods
        ///----------------------------------------------------------------------------
        /// <summary>
        ///Function GetAlarmSummaryLayerList : 
        ///Not supported, always throws a QueryException.
        /// </summary>
        ///----------------------------------------------------------------------------
        public ComAlarmSummaryLayerList GetAlarmSummaryLayerList() {
            throw new QueryException("QueryAlarmSummary", "The specify property are not supposed to be called  : GetAlarmSummaryLayerList");
        }
        
        ///----------------------------------------------------------------------------
        /// <summary>
        ///Function GetAlarmSummaryLayer : 
        ///Gets the requested alarm summary layer object.
        /// </summary>
        /// <param name="layerId">The selector of the alarm summary layer object.</param>
        /// <returns> The requested alarm summary layer object.</returns>
        ///----------------------------------------------------------------------------
        public ComAlarmSummaryLayer GetAlarmSummaryLayer(EAlarmSummaryLayer layerId) {
            // Any layer not handled in the switch keeps an empty level, so the resulting query
            // points at "AlarmSummary/Layer" itself.
            String level = "";
		switch (layerId) {
			// Physical.
		case EAlarmSummaryLayer.AlarmSummaryLayerPhysLOS:
			level = ALARM_PHYSICAL_LOS;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerPhysFreq:
			level = ALARM_PHYSICAL_FREQ;
			break;

			// Section line.
		case EAlarmSummaryLayer.AlarmSummaryLayerSectionRs:
			level = ALARM_SECTION_RS;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerLineMs:
			level = ALARM_LINE_MS;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerHop:
			level = ALARM_HOP;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerLop:
			level = ALARM_LOP;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerTcm:
			level = ALARM_TCM;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerVcat:
			level = ALARM_VCAT;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerGfp:
			level = ALARM_GFP;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerLaps:
			level = ALARM_LAPS;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerDs1:
			level = ALARM_DS1;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerDs3:
			level = ALARM_DS3;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerE1:
			level = ALARM_E1;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerE2:
			level = ALARM_E2;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerE3:
			level = ALARM_E3;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerE4:
			level = ALARM_E4;
			break;

			// Optical.
		case EAlarmSummaryLayer.AlarmSummaryLayerOtu:
			level = ALARM_OTU;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerOdu:
			level = ALARM_ODU;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerOpu:
			level = ALARM_OPU;
			break;

		case EAlarmSummaryLayer.AlarmSummaryLayerLinkLoss:
			level = ALARM_LINK_LOSS;
			break;

			// Pattern.
		case EAlarmSummaryLayer.AlarmSummaryLayerPatternLSS:
			level = ALARM_PATTERN_LSS;
			break;
		case EAlarmSummaryLayer.AlarmSummaryLayerPatternBer:
			level = ALARM_PATTERN_BER;
			break;
        case EAlarmSummaryLayer.AlarmSummaryLayerPhysicalErrors:
            level = ALARM_PHYSICAL_ERRORS;
            break;
		default:
			break;
		}
                // The layer object only stores the path; a missing layer surfaces only when one of
                // its properties is read.
                return new QueryAlarmSummaryLayer(this.InputData, this.XPath, level);
        }
        
        ///----------------------------------------------------------------------------
        /// <summary>
        ///Function GetGlobalAlarm : 
        ///Gets the requested alarm object.
        /// </summary>
        /// <returns> The requested alarm object.</returns>
        ///----------------------------------------------------------------------------
        public ComAlarm GetGlobalAlarm() {
            // Example: with XPath "/R/AlarmSummary", the global alarm sits under
            // "/R/AlarmSummary/GlobalAlarm/Alarm".
            return new QueryAlarm(this.InputData, XPath, GLOBAL_ALARM);
        }
        ///----------------------------------------------------------------------------
        /// <summary>
        ///Function GetLogFullAlarm : 
        ///Gets the requested log full alarm object.
        /// </summary>
        /// <returns> The requested log full alarm object.</returns>
        ///----------------------------------------------------------------------------
        public ComAlarm GetLogFullAlarm() {
            return new QueryAlarm(this.InputData, XPath, LOG_FULL_ALARM);
        }
        
        ///----------------------------------------------------------------------------
        /// <summary>
        ///Function GetSdtAlarm : 
        ///Gets the requested SDT alarm object.
        /// </summary>
        /// <returns> The requested SDT alarm object.</returns>
        ///----------------------------------------------------------------------------
        public ComAlarm GetSdtAlarm() {
            return new QueryAlarm(this.InputData, XPath, SDT_ALARM);
        }
        /// <summary>
        /// Returns the requested LOC alarm object.
        /// </summary>
        /// <returns> The requested LOC alarm object </returns>
        public ComAlarm GetLocAlarm() {
            // The node name is written inline here instead of using one of the constants.
            return new QueryAlarm(InputData, XPath, "/AlarmLoc");
        }
                
        ///----------------------------------------------------------------------------
        /// <summary>
        ///Function GetAvailableAlarmSummaryLayers : 
        ///Not supported, always throws a QueryException.
        /// </summary>
        ///----------------------------------------------------------------------------
        public ComAlarmSummaryLayerIdList GetAvailableAlarmSummaryLayers(){
            // The message names RunningStatus although this method is
            // GetAvailableAlarmSummaryLayers.
            QueryException queryException = new QueryException("QueryAlarmSummary", "The specify property are not supposed to be called  : RunningStatus");
            throw queryException;
        }
        #endregion
    }
}
