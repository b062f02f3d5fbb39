using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
#if(!ROBOT)
#endif

namespace Ralsanex.Protocol.Design.Instrument
{
  /// <summary>
  /// Query class of the interface IMemberList
  /// </summary>
  public class QueryMemberList
    : QueryStringList
      , ComMemberList
      , IMemberList
  {
    #region Constructor
    public QueryMemberList(int count) : base(count) { }
    public QueryMemberList(ComMemberList memberList)
      : base (((IMemberList) memberList).Count)
    {
      int i = 0;
      foreach(string entry in ((IMemberList) memberList))
      {
        SetValue(i, entry);
        i++;
      }
    }
    #endregion
  }
}
