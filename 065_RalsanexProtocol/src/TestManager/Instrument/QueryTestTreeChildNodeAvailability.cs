using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
#if(!ROBOT)
#endif

namespace Ralsanex.Protocol.TestManager.Instrument
{
  /// <summary>
  /// Query class of the interface ITestTreeChildNodeAvailability
  /// </summary>
  public class QueryTestTreeChildNodeAvailability
    : Query
      , ComTestTreeChildNodeAvailability
      , ITestTreeChildNodeAvailability
  {
    private readonly QueryTestTreeNodePositionList m_availableNodePosition;
    private readonly ETestTreeNodeType m_nodeType;
    
    /// <summary>
    /// Constructor: QueryTestTreeChildNodeAvailability
    /// </summary>
    public QueryTestTreeChildNodeAvailability(ITestTreeChildNodeAvailability availableChild)
      : base(true)
    {
      m_availableNodePosition = new QueryTestTreeNodePositionList(availableChild.AvailableNodePosition);
      m_nodeType = availableChild.NodeType;
    }
#region properties
    public ComTestTreeNodePositionList AvailableNodePosition
    {
      get {
        return m_availableNodePosition;
      }
    }

    public ETestTreeNodeType NodeType
    {
      get {
        return m_nodeType;
      }
    }

    public ComTestTreeNodePositionList UnavailableNodePosition
    {
      get {
        throw new QueryException("QueryTestTreeChildNodeAvailability.get_UnavailableNodePosition", 
          "This property is inaccessible from this specialization of ITestTreeChildNodeAvailability.");
      }
    }

    public ComTestTreeNodePosition MaximumPosition
    {
      get {
        throw new QueryException("QueryTestTreeChildNodeAvailability.get_MaximumPosition", 
          "This property is inaccessible from this specialization of ITestTreeChildNodeAvailability.");
      }
    }
#endregion
  }
}
