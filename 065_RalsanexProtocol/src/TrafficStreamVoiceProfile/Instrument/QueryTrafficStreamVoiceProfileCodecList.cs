/*
 * Builds a voice profile codec list of integers in one of two ways: from XML nodes chosen by an
 * XPath, or by enumerating an existing codec list.
 */
#region Using directives

using System;
using System.Xml;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.TrafficStreamVoiceProfile.Instrument
{
    public class QueryTrafficStreamVoiceProfileCodecList : QueryIntList, ITrafficStreamVoiceProfileCodecList, ComTrafficStreamVoiceProfileCodecList
    {
        #region Constructors

        /// <summary>
        /// The document and XPath are passed to QueryIntList. Reading the nodes is done there.
        /// </summary>
        public QueryTrafficStreamVoiceProfileCodecList(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        { }

        /// <summary>
        /// Uses the source list's enumerator and count. This constructor does not release the
        /// source.
        /// </summary>
        public QueryTrafficStreamVoiceProfileCodecList(ITrafficStreamVoiceProfileCodecList changedObject)
            : base(changedObject.GetEnumerator(), changedObject.Count)
        { }

        #endregion
	}
}
