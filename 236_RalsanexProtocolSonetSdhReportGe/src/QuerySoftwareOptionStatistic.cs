/*
 * Gives access to the software option list below the SoftwareOptionStatistic element of a report
 * XML document, through ISoftwareOptionStatistic.
 */
using System;
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    #region  QuerySoftwareOptionStatistic

    public class QuerySoftwareOptionStatistic : QueryBaseObject, ISoftwareOptionStatistic
    {
        #region module constructors

        /// <summary>
        /// Internal; the base receives the caller's path with /SoftwareOptionStatistic appended.
        /// </summary>
        internal QuerySoftwareOptionStatistic(XmlDocument inputData, String xPath)
            : base(inputData, xPath + "/SoftwareOptionStatistic")
        { }
        #endregion

        #region ISoftwareOptionStatistic implemenataion

        public ComSoftwareOptionList SoftwareOptionList
        {
            get
            {
                // Returns a new list object on every call, which appends /SoftwareOptionsList to
                // this object's XPath; nothing is cached between calls.
                return new QuerySoftwareOptionList(this.InputData, this.XPath);
            }
        }
        #endregion
    }

    #endregion
}
