/*
 * Reads the user interface time preferences (test time display mode, time zone and time format)
 * from a report XML document as enum values. The base class builds each lookup from its XPath, a
 * setting segment and XmlContstant.VALUE, and converts the stored value through
 * GetSingleXmlEnumValue. The 8100 subclass fixes the XPath to the analyzer's SUIPREFERENCES
 * settings node. Each of its getters returns the default stored in KeySetting under a fixed key
 * when the lookup throws QueryException.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.Design;
	using Ralsanex.Protocol.Design.Graphic;
	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
	using Ralsanex.Protocol.SonetSdh.Instrument8100;
    using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;
    using Services.Presentation;

    /// <summary>
    /// QuerySuiPreferencesBase
    /// </summary>
    public class QuerySuiPreferencesBase : QueryBaseObject
	{
        /// <summary>
        /// Path segments appended to XPath; each getter adds XmlContstant.VALUE after its segment.
        /// </summary>
        private static string TEST_TIME_DISPLAY_MODE = "/TestTimeDisplayMode";
        private static string TIME_ZONE = "/Timezone";
        private static string TIME_FORMAT = "/TimeFormat";

		public QuerySuiPreferencesBase(System.Xml.XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
		}

		/// <summary>
		/// TestTimeDisplayMode
		/// </summary>
		public virtual TestTimeDisplayType TestTimeDisplayMode
		{
			get
			{
				return (TestTimeDisplayType)GetSingleXmlEnumValue(XPath + TEST_TIME_DISPLAY_MODE + XmlContstant.VALUE, typeof(TestTimeDisplayType));
			}
		}

		/// <summary>
		/// Timezone 
		/// </summary>
		public virtual TimeZoneType Timezone
		{
			get
			{
				return (TimeZoneType)GetSingleXmlEnumValue(XPath + TIME_ZONE + XmlContstant.VALUE, typeof(TimeZoneType));
			}
		}

		/// <summary>
		/// TimeFormat
		/// </summary>
		public virtual TimeFormatType TimeFormat
		{
			get
			{
				return (TimeFormatType)GetSingleXmlEnumValue(XPath + TIME_FORMAT + XmlContstant.VALUE, typeof(TimeFormatType));
			}
		}
	}	

    /// <summary>
    /// QuerySuiPreferences8100
    /// </summary>
    public class QuerySuiPreferences8100 : QuerySuiPreferencesBase
    {
		/// <summary>
		/// Keys passed to KeySetting.GetDefaultValue; each one pairs with one overridden getter, so
		/// renaming a key changes which default that getter falls back to.
		/// </summary>
		private const string m_KeyTestTimeDisplay = "SuiPreferences_TestTimeDisplay";
		private const string m_KeyTimeFormat = "SuiPreferences_TimeFormat";
		private const string m_KeyTimeZone = "SuiPreferences_TimeZone";

        /// <summary>
        /// An absolute path, so the constructor takes no path from its caller and every instance
        /// reads the same settings node.
        /// </summary>
        private static string SUI8100_PREFERENCES_PATH = "/DOCUMENT/SonetSdhAnalyzer/SETTINGS/SUIPREFERENCES";

        public QuerySuiPreferences8100(System.Xml.XmlDocument inputData) : base(inputData, SUI8100_PREFERENCES_PATH)
		{
        }

        /// <summary>
        /// TestTimeDisplayMode
        /// </summary>
        public override TestTimeDisplayType TestTimeDisplayMode
        {
            get
            {
				try
				{
					return base.TestTimeDisplayMode;
				}
				catch (QueryException) 
				{
					// Only QueryException is caught and any other exception still propagates; the
					// boxed default is unboxed to the enum, so KeySetting must hold a value of
					// that enum or of its underlying type.
					return (TestTimeDisplayType)KeySetting.GetDefaultValue(m_KeyTestTimeDisplay);
				}
			}
        }

        /// <summary>
        /// Timezone 
        /// </summary>
        public override TimeZoneType Timezone
        {
            get
            {
				try
				{
					return base.Timezone;
				}
				catch (QueryException) 
				{
					return (TimeZoneType)KeySetting.GetDefaultValue(m_KeyTimeZone);
				}
			}
        }

        /// <summary>
        /// TimeFormat
        /// </summary>
        public override TimeFormatType TimeFormat
        {
            get
            {
				try
				{
					return base.TimeFormat;
				}
				catch (QueryException) 
				{
					return (TimeFormatType)KeySetting.GetDefaultValue(m_KeyTimeFormat);
				}
			}
        }
	}	
}
