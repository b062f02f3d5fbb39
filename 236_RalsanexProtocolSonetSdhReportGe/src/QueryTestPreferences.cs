/*
 * Reads the test's background preferences and the STS-1 stuff column flag from the Preferences
 * node of a report document. Each enum getter converts the stored number with
 * GetSingleXmlEnumValue and casts it to the property type, and the flag is read as a bool. Every
 * setter and every GetAvailable list method throws QueryException, so code that needs a list of
 * choices cannot get one from a report.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryTestPreferences:QueryBaseConfiguration, ITestPreferences
	{

		#region Constants

		private static string TEST_PREFERENCES = "/Preferences";
		private static string TEST_PDH_BACKGROUND = "/PdhBackground";
		private static string TEST_SDH_HOP_BACKGROUND = "/SdhHopBackground";
		private static string TEST_SDH_LOP_BACKGROUND = "/SdhLopBackground";
		private static string TEST_STS1STUFFCOLUMN_STATUS = "/ Sts1StuffColumnsStatus";

		#endregion

		/// <summary>
		/// The Preferences segment is added here, so callers pass the parent test path: a path P
		/// becomes P/Preferences.
		/// </summary>
		internal QueryTestPreferences(XmlDocument inputData,string xPath):base(inputData,xPath+TEST_PREFERENCES)
		{
		}

		public EPdhBackgrounds	PdhBackground
		{
			get
			{
				int pdhBackground = GetSingleXmlEnumValue(XPath+TEST_PDH_BACKGROUND+VALUE, typeof(EPdhBackgrounds));
				return (EPdhBackgrounds)pdhBackground;		
			}
			set
			{
				throw new  QueryException("set_PdhBackground", "Can't set a value in report");
			}
		}

		public ESdhBackgrounds	SdhHopBackground
		{
			get
			{
				int sdhHopBackground = GetSingleXmlEnumValue(XPath+TEST_SDH_HOP_BACKGROUND+VALUE, typeof(ESdhBackgrounds));
				return (ESdhBackgrounds)sdhHopBackground;		
			}
			set
			{
				throw new QueryException("set_SdhHopBackground", "Can't set a value in report");
			}
		}

		public ESdhBackgrounds	SdhLopBackground
		{
			get
			{
				int sdhLopBackground = GetSingleXmlEnumValue(XPath+TEST_SDH_LOP_BACKGROUND+VALUE, typeof(ESdhBackgrounds));
				return (ESdhBackgrounds)sdhLopBackground;		
			}
			set
			{
				throw new QueryException("set_SdhLopBackground", "Can't set a value in report");
			}
		}

		public ComPdhBackgroundList GetAvailablePdhBackground()
		{
			// Uses the same set_ label as the matching setter, so a caught exception does not show
			// whether a list request or a write failed.
			throw new QueryException("set_PdhBackground", "Can't set a value in report");
		}

		public ComSdhBackgroundList GetAvailableSdhHopBackground()
		{
			throw new QueryException("set_SdhHopBackground", "Can't set a value in report");
		}

		public ComSdhBackgroundList GetAvailableSdhLopBackground()
		{
			throw new QueryException("set_SdhLopBackground", "Can't set a value in report");
		}

		public bool Sts1StuffColumnStatus 
		{
			get
			{
				return GetSingleXmlBoolValue(XPath+TEST_STS1STUFFCOLUMN_STATUS+VALUE);	
			}
			set
			{
				throw new QueryException("set_Sts1StuffColumnsStatus", "Can't set a value in report");
			}
		}
	}

}
