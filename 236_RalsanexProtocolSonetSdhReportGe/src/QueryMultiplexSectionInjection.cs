/*
 * Exposes multiplex section injection settings from a report XML document, rooted at the caller's
 * path plus "/MsInjection". GetErrorType reads the manual or automated error type, chosen by mode,
 * and AlarmType reads the configured alarm, both as enums through the inherited helper.
 * SetErrorType, both GetAvailable… methods and the AlarmType setter throw QueryException, so the
 * document is only read.
 */
using System.Xml;
using System.Xml.XPath;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public class QueryMultiplexSectionInjection : QueryBaseInjection, IMultiplexSectionInjection
	{
                             
		/// <summary>
		/// Manual and automated error types are stored in separate elements; the generation mode
		/// selects one.
		/// </summary>
		string ERROR_GENERATION_MODE_MANUAL = "/ManualErrorType";
        string ERROR_GENERATION_MODE_AUTOMATED = "/AutomatedErrorType";
        static private string MS_INJECTION = "/MsInjection";
        static private string ALARM_TYPE = "/AlarmType";

	
		internal QueryMultiplexSectionInjection(XmlDocument inputData, string xPath) : 
            base(inputData, xPath + MS_INJECTION){}
		
		/// <summary>
		/// With a caller path of "/R", manual mode queries "/R/MsInjection/ManualErrorType"
		/// followed by VALUE. A mode outside the two cases leaves the segment empty and reads the
		/// MsInjection node plus VALUE.
		/// </summary>
		public EMultiplexSectionErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
			string queryXPath = "";
			int value;
			switch (errorInjectionMode)
			{
				case EErrorGenerationMode.ErrorGenerationModeAutomated:
					queryXPath = ERROR_GENERATION_MODE_AUTOMATED;
					break;

				case EErrorGenerationMode.ErrorGenerationModeManual:
					queryXPath = ERROR_GENERATION_MODE_MANUAL;
					break;
			}

            value = GetSingleXmlEnumValue(XPath + queryXPath + VALUE, typeof(EMultiplexSectionErrorType));
            return (EMultiplexSectionErrorType)value;
			
		}

		
		/// <summary>
		/// Always throws; the error type cannot be written to a report view.
		/// </summary>
		public void SetErrorType(EErrorGenerationMode errorInjectionMode, EMultiplexSectionErrorType errorType)
		{
			QueryException queryException = new QueryException(
							"QueryMultiplexSectionInjection", 
							"The specify fonction are not suppesed to be called  : SetErrorType");
            throw queryException;
		}
        


		/// <summary>
		/// Available choices are not stored in a report, so this throws instead of returning a
		/// list.
		/// </summary>
		public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
		{
			QueryException queryException = new QueryException(
                                       "QueryMultiplexSectionInjection", 
                                       "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");
            throw queryException;
		}


		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			QueryException queryException = new QueryException(
                                       "QueryMultiplexSectionInjection", 
                                       "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
            throw queryException;
		}

		
		
		/// <summary>
		/// Read from the AlarmType element and cast to EMultiplexSectionAlarmType; assigning
		/// throws.
		/// </summary>
		public EMultiplexSectionAlarmType AlarmType
		{
			get
			{
				int value = GetSingleXmlEnumValue(XPath + ALARM_TYPE + VALUE, typeof(EMultiplexSectionAlarmType));

                return (EMultiplexSectionAlarmType)value;
			}
			set
			{
				QueryException queryException = new QueryException(
							"QueryMultiplexSectionInjection", 
							"The specify fonction are not suppesed to be called  : AlarmType");
                throw queryException;
			}
		}		
		
	}
}
