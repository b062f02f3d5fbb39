/*
 * Reads numbered user patterns from the UserPatternConfiguration node placed directly under the
 * test node of a report; SetUserPattern does nothing.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System;
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryUserPatternConfiguration:QueryBaseConfiguration, IUserPatternConfiguration
	{
		private static string TEST_TAG="Test";

		private static string USER_PATTERN_CONFIG="/UserPatternConfiguration";
		private static string USER_PATTERN="/UserPattern";
		
		/// <summary>
		/// The path is cut at the first slash after the first Test: "/DOCUMENT/Test/Port1" gives
		/// "/DOCUMENT/Test", then "/DOCUMENT/Test/UserPatternConfiguration". A path without Test,
		/// or with no slash after it, throws ArgumentOutOfRangeException.
		/// </summary>
		internal QueryUserPatternConfiguration(System.Xml.XmlDocument inputData, string xPath):base(inputData,xPath.Substring(0,xPath.IndexOf("/",xPath.IndexOf(TEST_TAG)))+USER_PATTERN_CONFIG)
		{
		}
		public uint GetUInt32UserPattern(int userPatternIndex)
		{
			int userPatt = GetUserPattern(userPatternIndex);

			return (uint)userPatt;
		}
		public int GetUserPattern(int userPatternIndex)
		{
			string userPatt = GetSingleXmlValue(XPath+USER_PATTERN+userPatternIndex+VALUE);
			
			// The value is parsed as unsigned and then cast, so in the default unchecked context
			// "4294967295" gives -1 here, and GetUInt32UserPattern turns that back into
			// 4294967295.
			uint up = UInt32.Parse(userPatt);

			return (int)up;
		}
		public void SetUserPattern(int userPatternIndex, int userPattern)
		{
			/*
			No Report Generator, No Default
			*/
		}
	}
}
