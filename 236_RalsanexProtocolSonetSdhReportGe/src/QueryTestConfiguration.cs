/*
 * Reports the stored test configuration as a read-only ITestConfiguration. The constructor appends
 * /Configuration to the caller's path. ClockMode and TestMode come from enum lookups, and TestName
 * and TestDescription from the String node under their own segments. Every setter and both
 * GetAvailable methods throw QueryException. The tree, mount, clear and serialization members are
 * stubs that return null or do nothing, so callers cannot get data from them.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System;
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.Design;
	using Ralsanex.Protocol.Design.Graphic;
	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryTestConfiguration: QueryBaseConfiguration, ITestConfiguration
	{

		#region Constants

		private static string TEST_CONFIG = "/Configuration";
		private static string CLOCK_MODE = "/ClockMode";
		private static string TEST_DESCRIPTION = "/TestDescription";
		private static string TEST_MODE = "/TestMode";
		private static string TEST_NAME = "/TestName";
		private static string STRING = "/String";

		#endregion

		internal QueryTestConfiguration(System.Xml.XmlDocument inputData,string xPath):base(inputData,xPath+TEST_CONFIG)
		{
		}

		#region ITestConfiguration Members

		public	EClockMode ClockMode
		{
			get
			{
				// The enum value is read as an int and then cast; an undefined stored number
				// throws a QueryException.
				int clockMode = GetSingleXmlEnumValue(XPath+CLOCK_MODE+VALUE, typeof(EClockMode));
				return (EClockMode)clockMode;
			}
			set
			{
				// Setters throw rather than ignore the value, so a caller that writes to a report
				// object fails at once.
				throw new  QueryException("set_ClockMode", "Can't set a value in report");
			}
		}

		public void RestoreFromDataModel(byte[] savedTest)
		{
            // Must do nothing
        }

        public ComTestTreeNodeConfiguration RootTestTreeNode
		{
			get
			{
                // A report object has no test tree, so callers must handle a null root node;
                // GetTestTreeNode likewise returns null for any key.
                return null;
			}
		}

        public void Mount()
		{
            // Must do nothing
        }

		public byte[] GenerateReportData()
		{
            return null;
		}

		public void Clear()
		{
            // Must do nothing
        }

		public byte[] SerializeToDataModel()
		{
            return null;
		}

        public ComClockModeList GetAvailableClockModes() {
            // Throws with the set_ClockMode label, the same one the setter uses, so the label
            // alone does not tell which member was called.
            throw new QueryException("set_ClockMode", "Can't set a value in report");
        }

        public ComTestModeList GetAvailableTestModes()
        {
            throw new QueryException("set_TestMode", "Can't set a value in report");
        }

        public ETestMode TestMode
		{
			get
			{
				int testMode = GetSingleXmlEnumValue(XPath+TEST_MODE+VALUE, typeof(ETestMode));
				return (ETestMode)testMode;		
			}
			set
			{
				throw new QueryException("set_TestMode", "Can't set a value in report");
			}
		}

		public string TestName
		{
			get
			{
				// TestName and TestDescription sit under a String child, so the lookup is
				// XPath/TestName/String followed by VALUE.
				string testName = GetSingleXmlValue(XPath+TEST_NAME+STRING+VALUE);
				return testName;
			}
			set
			{
                throw new QueryException("set_TestName", "Can't set a string in report");
            }
        }

        public ComTestTreeNodeConfiguration GetTestTreeNode(string interfaceKey)
        {
            return null;
        }

        public void ConfigureTestTree()
        {
            // This must remain empty
        }

        public string TestDescription
		{
			get
			{
				return GetSingleXmlValue(XPath+TEST_DESCRIPTION+STRING+VALUE);
			}
			set
			{
                throw new QueryException("set_TestDescription", "Can't set a string in report");
            }
        }

		#endregion
	}

}
