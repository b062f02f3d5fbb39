/*
 * Builds a framing type list of integers in one of two ways: by selecting nodes from an XML
 * document with an XPath, or by enumerating an existing list of the same interface.
 */
#region Using directives

using System;
using System.Xml;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.Optical.Instrument
{
    public class QueryFramingTypeList : QueryIntList, IFramingTypeList
    {
        #region Constructors

        public QueryFramingTypeList(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        { }

        /// <summary>
        /// Reads Count and GetEnumerator from changedObject. Unlike the copying lists, this
        /// constructor does not release the source.
        /// </summary>
        public QueryFramingTypeList(IFramingTypeList changedObject)
            : base(changedObject.GetEnumerator(), changedObject.Count)
        { }

        #endregion
	}
}
