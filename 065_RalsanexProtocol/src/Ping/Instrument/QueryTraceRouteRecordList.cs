/*
 * Presents trace-route records as a list that is backed either by XML or by copies of a live list.
 * The copy constructor wraps each source record in a QueryTraceRouteRecord up front. In XML mode
 * each index access builds a new record reader over the matching Item node, and Count reads
 * List/Size.
 */
namespace Ralsanex.Protocol.Ping.Instrument
{
  using System;
  using System.Xml;
  using System.Collections;
  using Ralsanex.Protocol.Design;
  using Ralsanex.Protocol.Support;
  using Ralsanex.Protocol.Design.Instrument;
  using Ralsanex.Protocol.Instrument.Interop;

  public class QueryTraceRouteRecordList : Query, 
      ComTraceRouteRecordList, ITraceRouteRecordList
  {
    public QueryTraceRouteRecordList(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    { }

    public QueryTraceRouteRecordList(ITraceRouteRecordList changedObject)
      : base(true)
    {
      // The source list is 1-based and the array is 0-based, so source item 1 lands in slot 0.
      m_traceRouteRecordList = new QueryTraceRouteRecord[changedObject.Count];
      for (int Index = 1; Index <= changedObject.Count; Index++)
      {
        ITraceRouteRecord subObject = (ITraceRouteRecord)changedObject[Index];
        m_traceRouteRecordList[Index-1] = new QueryTraceRouteRecord(subObject);
      }
    }

    #region IEnumerable Members

    public IEnumerator GetEnumerator()
    {
      // Count is evaluated again on each iteration, so in XML mode List/Size is re-read at every
      // step.
      for (int Index = 0; Index < Count; Index++)
        yield return this[Index];
    }

    #endregion

    #region ITraceRouteRecordList Members

    object ITraceRouteRecordList.this[int Index]
    {
      get
      {
        if (UseObjectCopy)
          return m_traceRouteRecordList[Index];
        else
          return new QueryTraceRouteRecord(InputData, XPath + "/List" + string.Format("/Item[@Index='{0}']",Index + 1) + "/TraceRouteRecord");
      }
    }

    /// <summary>
    /// Like the interface indexer, the XML path ends with the TraceRouteRecord step under the
    /// Item node.
    /// </summary>
    public QueryTraceRouteRecord this[int Index]
    {
      get
      {
        if (UseObjectCopy)
          return m_traceRouteRecordList[Index];
        else
          return new QueryTraceRouteRecord(InputData, XPath + "/List" + string.Format("/Item[@Index='{0}']", Index + 1) + "/TraceRouteRecord");
      }
    }

    public int Count
    {
      get 
      {
        if (UseObjectCopy)
          return m_traceRouteRecordList.Length;
        else
          return (GetSingleXmlIntValue(XPath + "/List/Size"));
      }
    }
    #endregion

    /// <summary>
    /// Assigned only by the copy constructor and read only when UseObjectCopy is set.
    /// </summary>
    private QueryTraceRouteRecord[] m_traceRouteRecordList;
  }
}
