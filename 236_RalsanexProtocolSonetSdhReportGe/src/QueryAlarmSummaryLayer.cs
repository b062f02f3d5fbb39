using System;
using System.Xml;
using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Implements the interface IAlarmSummaryLayer.
    /// This class implements the ComInterface ComAlarmSummaryLayer. The COM interfaces “Com” are the interface used by GUI to 
    /// interact with the SCPI layer (which use C# interfaces “I...”). For this, the “Com” interfaces are list of property 
    /// not mandatory for the underlying C# interfaces (no interface dependency necessary).
    /// For a list of supported interface, see Interfaces :  (IInstrumentObjectImplementsEquipment).
    /// </summary>
    public class QueryAlarmSummaryLayer : Query, ComAlarmSummaryLayer, IAlarmSummaryLayer{
        #region Constructor
        /// <summary>
        /// Path layout: summary path + layer name + "/Layer", then "/Current", "/History" or
        /// "/LayerId".
        /// </summary>
        private static string LAYER = "/Layer";
        private static string CURRENT = "/Current";
        private static string HISTORY = "/History";
        /// <summary>
        ///  This method is the constructor for the class QueryAlarmSummaryLayer.
        /// </summary>
        /// <param name="inputData">XMLDocument to query to extract result.</param>
        /// <param name="xPath">Represent the xpath to the node.</param>
        /// <param name="layerName">Name of the layer node.</param>
        public QueryAlarmSummaryLayer(System.Xml.XmlDocument inputData, String xPath, String layerName) : base(inputData, xPath + layerName + LAYER){
        }
        #endregion

        #region IAlarmSummaryLayer properties
        ///----------------------------------------------------------------------------
        /// <summary>
        ///	Property for getting History : 
        /// Gets the alarm state.
        /// </summary>
        ///----------------------------------------------------------------------------
        public EAlarmState History{
            get{
                int intVal = this.GetSingleXmlEnumValue(this.XPath + HISTORY, typeof(EAlarmState));
                return (EAlarmState)intVal;
            }
        }
        ///----------------------------------------------------------------------------
        /// <summary>
        ///	Property for getting Current : 
        /// Gets the alarm state.
        /// </summary>
        ///----------------------------------------------------------------------------
        public EAlarmState Current{
            get{
                int intVal = this.GetSingleXmlEnumValue(this.XPath + CURRENT, typeof(EAlarmState));
                return (EAlarmState)intVal;
            }
        }
        ///----------------------------------------------------------------------------
        /// <summary>
        ///	Property for getting LayerId : 
        /// Gets the alarm layer.
        /// </summary>
        ///----------------------------------------------------------------------------
        public EAlarmSummaryLayer LayerId {
			get{
                // Reads the layer id back from the XML rather than from the selector used to build
                // this object, so the two can differ.
                return (EAlarmSummaryLayer)GetSingleXmlEnumValue(this.XPath + "/LayerId", typeof(EAlarmSummaryLayer));
			}
		}
        #endregion
    }
}
