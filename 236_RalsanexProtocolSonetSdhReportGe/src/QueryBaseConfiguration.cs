using System;
using System.Xml;
using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
    /// Base class for the configuration query objects.
	/// </summary>
	public abstract class QueryBaseConfiguration : QueryBaseObject, IBaseConfiguration {
		#region Constructors
        /// <summary>
        /// This method is the constructor for the class QueryBaseConfiguration
        /// </summary>
        /// <param name="inputData">XMLDocument to query to extract result.</param>
        /// <param name="xPath">xPath corresponding to the content of the command</param>
		internal QueryBaseConfiguration(System.Xml.XmlDocument inputData, String xPath) : base(inputData, xPath) {
        }
        #endregion
    }
}
