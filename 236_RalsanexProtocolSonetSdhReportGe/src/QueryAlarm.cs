using System;
using System.Xml;
using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Implements the interface IAlarm.
    /// This class implements the ComInterface ComAlarms. The COM interfaces “Com” are the interface used by GUI to 
    /// interact with the SCPI layer (which use C# interfaces “I...”). For this, the “Com” interfaces are list of property 
    /// not mandatory for the underlying C# interfaces (no interface dependency necessary).
    /// For a list of supported interface, see Interfaces :  (IInstrumentObjectImplementsEquipment).
    /// </summary>
	public class QueryAlarm : Query, ComAlarm, IAlarm{
	
        #region Constructor
        /// <summary>
        /// Example: with base path "/X" and name "/GlobalAlarm", the current state is read from
        /// "/X/GlobalAlarm/Alarm/Current".
        /// </summary>
        private static string ALARM = "/Alarm";
        private static string CURRENT = ALARM + "/Current";
        private static string HISTORY = ALARM + "/History";
        private static string SECOND = ALARM + "/Second";
        /// <summary>
        ///  This method is the constructor for the class QueryAlarm.
        /// </summary>
        /// <param name="inputData">XMLDocument to query to extract result.</param>
        /// <param name="xPath">xPath corresponding to the content of the command</param>
        /// <param name="name">xPath corresponding to the content of the command</param>
        public QueryAlarm(System.Xml.XmlDocument inputData, String xPath, String name) : base(inputData, xPath + name){
        }
        #endregion

        #region IAlarm properties
        ///----------------------------------------------------------------------------
        /// <summary>
        /// Property for getting HistoryState : 
        /// Alarms are registered on 1 second when they occur.
        /// History state gives information about alarms of previous second.
        /// </summary>
        ///----------------------------------------------------------------------------
        public EAlarmState HistoryState {
            get{
                int intVal = this.GetSingleXmlEnumValue(this.XPath + HISTORY, typeof(EAlarmState));
                return (EAlarmState)intVal;
            }
        }
        /// <summary>
        /// Property for getting AlarmedSeconds : 
        /// Number of seconds of accumulated alarms.
        /// </summary>
        public int AlarmedSeconds{
            get {
                // Reads the accumulated number of alarmed seconds as an integer.
                return this.GetSingleXmlIntValue(this.XPath + SECOND);
            }
        }
        /// <summary>
        /// Property for getting CurrentState : 
        /// Current state of alarm during last second of measure. 
        /// </summary>
        public EAlarmState CurrentState{
            get{
                int intVal = this.GetSingleXmlEnumValue(this.XPath + CURRENT, typeof(EAlarmState));
                return (EAlarmState)intVal;
            }
        }
        #endregion
    }
}
