/*
 * Wraps a video-profile codec list as a QueryIntList, built either from XML at a path or from the
 * enumerator and Count of a live list.
 */
namespace Ralsanex.Protocol.TrafficStreamVideoProfile.Instrument
{
  using System;
  using System.Xml;
  using Ralsanex.Protocol.Design;
  using Ralsanex.Protocol.Support;
  using Ralsanex.Protocol.Design.Instrument;
  using Ralsanex.Protocol.Instrument.Interop;

  /// <summary>
  /// Declares no members of its own, so all reading and both interfaces are served by QueryIntList.
  /// </summary>
  public class QueryTrafficStreamVideoProfileCodecList : QueryIntList,
      ComTrafficStreamVideoProfileCodecList, ITrafficStreamVideoProfileCodecList
  {
    // IterateONLY Query Infrastructure
    public QueryTrafficStreamVideoProfileCodecList(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    { }

    // Read/Write Query Infrastructure
    public QueryTrafficStreamVideoProfileCodecList(ITrafficStreamVideoProfileCodecList changedObject)
      : base(changedObject.GetEnumerator(), changedObject.Count)
    { }

  }
}
