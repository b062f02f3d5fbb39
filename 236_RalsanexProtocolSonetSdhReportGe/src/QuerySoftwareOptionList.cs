/*
 * Presents the software option list of a report XML document as a 1-based indexed collection,
 * implementing ComSoftwareOptionList, ISoftwareOptionList and IEnumerable. Count reads List/Size,
 * each indexer call builds a new QuerySoftwareOption for the item with the matching Index
 * attribute, and the enumerator yields items 1 through Count.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// This class is used to retrieve Software  options list
    /// </summary>
    public class QuerySoftwareOptionList : QueryBaseObject, ComSoftwareOptionList, ISoftwareOptionList, IEnumerable
    {
        #region Public Constructor
        /// <summary>
        /// Appends /SoftwareOptionsList to the caller's path; QuerySoftwareOptionStatistic builds
        /// this object from its own XPath.
        /// </summary>
        public QuerySoftwareOptionList(XmlDocument inputData, string xPath)
            : base(inputData, xPath + "/SoftwareOptionsList")
        {}
        #endregion

        #region Public Property
        public int Count
        {
            get
            {
                // The size is read from the document on each access.
                return GetSingleXmlIntValue(XPath + "/List/Size");
            }
        }
        #endregion
        
        #region Indexer
        object ISoftwareOptionList.this[int index]
        {
            // The explicit ISoftwareOptionList indexer builds the same object as the public one,
            // typed as object.
            get { return new QuerySoftwareOption  (InputData, XPath + "/List" + string.Format("/Item[@Index='{0}']", index)); }
        }

        public QuerySoftwareOption  this[int index]
        {
            // Example: index 3 gives XPath + /List/Item[@Index='3'], which QuerySoftwareOption
            // uses unchanged as its root.
            get { return new QuerySoftwareOption  (InputData, XPath + "/List" + string.Format("/Item[@Index='{0}']", index)); }
        }
        #endregion

        #region public methods


        public System.Collections.IEnumerator GetEnumerator()
        {
            // Count is read once at the start, and each step goes through the typed indexer.
            int count = Count;
            for (int index = 1; index <= count; index++)
            {
                yield return this[index];
            }
        }
        #endregion
    }
}
