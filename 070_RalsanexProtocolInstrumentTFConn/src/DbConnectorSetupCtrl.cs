/*
 * Manages the connector part of a test feature setup: the chosen connector, its lane configuration
 * and a remote connector, all stored on the DbConnectorSetup behind ObjectData. Connector and lane
 * values are written through blueprint setters that are given callbacks; those callbacks add
 * termination nodes to the blueprint, MDIO and CFP utilities for some connectors and AUI and optic
 * lanes for each lane configuration. A connector change re-evaluates whether the remote connector
 * applies and re-picks a lane configuration from the possibility rows that DoAutoComplete stores,
 * so that path relies on DoAutoComplete having run first. FillCorrelationList builds two matching
 * connector/lane maps from paths on a test canvas.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
  {
  public class DbConnectorSetupCtrl : CtrlTestFeatureSetup, IDbConnectorSetupCtrl
    {
    readonly IConnectorFactory m_testFeatureFactory;
    /// <summary>
    /// Besides writing values, these two setters supply CurrentBluePrintNode, the parent under
    /// which AddMdio, AddCfp and the lane adders hang their termination nodes.
    /// </summary>
    readonly IDbDataBluePrintSetter<ConnectorType> m_connectorDbDataBluePrintSetter;
    readonly IDbDataBluePrintSetter<ConnectorLaneConfiguration> m_connectorLanesDbDataBluePrintSetter;
    /// <summary>
    /// Writes the remote connector with no blueprint node type and no callback, so a change here
    /// adds no nodes.
    /// </summary>
    readonly IDbDataSetter<ConnectorType> m_remoteConnectorDbDataSetter;
    /// <summary>
    /// Each valid list wraps one ConnectorSetup field and holds the AvailableList of values offered
    /// for it.
    /// </summary>
    readonly CtrlDataValidList<ConnectorType> m_connectorCtrlDataValidList;
    readonly CtrlDataValidList<ConnectorLaneConfiguration> m_connectorLanesCtrlDataValidList;
    readonly CtrlDataValidList<ConnectorType> m_remoteConnectorCtrlDataValidList;
    readonly IStateOperation m_remoteConnectorStateOperation;
    /// <summary>
    /// Rows from the possibility array for this feature: index 0 holds a connector node id and an
    /// optional index 1 holds a lane configuration node id. Set in DoAutoComplete and read by
    /// AutoCompleteLaneConfiguration.
    /// </summary>
    IList<IList<ITestCanvasNodeId>>  m_possibilityArray;

    /// <summary>
    /// Decides whether the remote connector field is supported, through the StateOperation built in
    /// the constructor.
    /// </summary>
    class RemoteConnectorStateEvaluator : IStateEvaluator
      {
      readonly DbConnectorSetupCtrl m_dbConnectorSetupCtrl;

      public RemoteConnectorStateEvaluator(DbConnectorSetupCtrl dbConnectorSetupCtrl)
        {
        m_dbConnectorSetupCtrl = dbConnectorSetupCtrl;
        }

      public bool IsSupported()
        {
        // Reads the live selection on each call, so the ReevaluateState call after a connector
        // change sees the new value; any connector other than InternalLoopback makes the remote
        // field unsupported.
        return m_dbConnectorSetupCtrl.ConnectorSetup.ConnectorSelection.Value == ConnectorType.InternalLoopback;
        }
      }

    public DbConnectorSetupCtrl(IConnectorFactory testFeatureFactory, ITestFeature testFeature, IWorkContext workContext) :
      base(testFeature, workContext)
      {
      Guard.ThrowIfParamNull(testFeatureFactory, "testFeatureFactory");
      m_testFeatureFactory = testFeatureFactory;
      m_connectorCtrlDataValidList = new CtrlDataValidList<ConnectorType>(ConnectorSetup.ConnectorSelection);
      m_connectorLanesCtrlDataValidList = new CtrlDataValidList<ConnectorLaneConfiguration>(ConnectorSetup.LaneConfiguration);
      // The remote connector can only be one of these two types.
      m_remoteConnectorCtrlDataValidList = new CtrlDataValidList<ConnectorType>(ConnectorSetup.RemoteConnectorSelection)
        { AvailableList = new List<ConnectorType> { ConnectorType.InternalLoopback, ConnectorType.Cfp } };

      m_connectorDbDataBluePrintSetter = new DbDataValidListBluePrintSetter<ConnectorType>(this, 
                                                                                      m_connectorCtrlDataValidList, 
                                                                                      m_testFeatureFactory.TestFeatureId, 
                                                                                      ObjectData.Attributes.ID,
                                                                                      BluePrintNodeType.Body,
                                                                                      workContext,
                                                                                      LocalDataUpdateAfterConnectorChange);

      // Built like the connector setter, except it also gets ConnectorLaneConfiguration.NoLanes
      // and its own lane-change callback.
      m_connectorLanesDbDataBluePrintSetter = new DbDataValidListBluePrintSetter<ConnectorLaneConfiguration>(this,
                                                                                     m_connectorLanesCtrlDataValidList,
                                                                                     m_testFeatureFactory.TestFeatureId,
                                                                                     ObjectData.Attributes.ID,
                                                                                     BluePrintNodeType.Body,
                                                                                     workContext,
                                                                                     ConnectorLaneConfiguration.NoLanes,
                                                                                     LocalDataUpdateAfterConnectorLaneChange);

      m_remoteConnectorDbDataSetter = new DbDataBasicSetter<ConnectorType>(this, 
                                                                      m_remoteConnectorCtrlDataValidList, 
                                                                      ObjectData.Attributes.ID, 
                                                                      workContext,
                                                                      null);

      // Connector and lane lists use default state handling, while the remote list uses the custom
      // evaluator below.
      StateControlHelper.RegisterDataStateCtrlWithDefaultStateHandling(new List<ICtrlDataState> {m_connectorCtrlDataValidList});
      StateControlHelper.RegisterDataStateCtrlWithDefaultStateHandling(new List<ICtrlDataState> {m_connectorLanesCtrlDataValidList});

      m_remoteConnectorStateOperation = new StateOperation(new List<ICtrlDataState> {m_remoteConnectorCtrlDataValidList}, 
                                                           new RemoteConnectorStateEvaluator(this));
      StateControlHelper.RegisterDataStateCtrl(m_remoteConnectorStateOperation);
      }
      
    public ConnectorType ConnectorSelection
      {
      private get { return ConnectorSetup.ConnectorSelection.Value; }
      set 
        {
        // The node map has one entry, the factory node id for the new connector mapped to null
        // info; the getter reads the stored value back from ConnectorSetup.
        m_connectorDbDataBluePrintSetter.SetNewValue(value, new Dictionary<ITestCanvasNodeId, IInfo> {{m_testFeatureFactory.NodeId(value), null}});
        }
      }

    public ConnectorLaneConfiguration LaneConfiguration
      {
      private get { return ConnectorSetup.LaneConfiguration.Value; }
      set
        {
        // Same pattern as ConnectorSelection, keyed by the lane configuration node id.
        m_connectorLanesDbDataBluePrintSetter.SetNewValue(value, new Dictionary<ITestCanvasNodeId, IInfo> { { m_testFeatureFactory.LaneConfigurationNodeId(value), null } });
        }
      }

    /// <summary>
    /// Write-only; the value is read back only through ConnectorSetup.RemoteConnectorSelection.
    /// </summary>
    public ConnectorType RemoteConnectorSelection
      {
      set
        {
        m_remoteConnectorDbDataSetter.SetNewValue(value);
        }
      }

    protected override void DoApplyTest(CtrlTestFeatureSetup testFeatureSetupToApply)
      {
      // The cast requires the source setup to be a DbConnectorSetupCtrl. Connector is written
      // before lane, so the copied lane is the last lane value written here.
      ConnectorSelection = ((DbConnectorSetupCtrl)testFeatureSetupToApply).ConnectorSelection;
      LaneConfiguration = ((DbConnectorSetupCtrl)testFeatureSetupToApply).LaneConfiguration;
      }

    protected override void DoAutoComplete(IPossibilityArray possibilityArray)
      {
      // Keeps the rows so AutoCompleteLaneConfiguration can later filter lane configurations by
      // connector.
      m_possibilityArray = possibilityArray.GetValidSetOfValueForCategory(m_testFeatureFactory.TestFeatureId);

      IList<ConnectorType> availableConnectors = new List<ConnectorType>();
      // Index 0 of each row is assumed to be a ConnectorTestCanvasNodeId; a connector appearing in
      // several rows is added only once.
      foreach (IList<ITestCanvasNodeId> foundPossibilities in m_possibilityArray)
        if (!availableConnectors.Contains(((ConnectorTestCanvasNodeId)foundPossibilities[0]).Type))
          availableConnectors.Add(((ConnectorTestCanvasNodeId)foundPossibilities[0]).Type);
        
      // Example: rows (Cfp, Lane4x25), (Cfp, Lane10x10), (Qsfp) give the available list {Cfp,
      // Qsfp} and select Cfp, the connector of row 0. This needs at least one row.
      m_connectorCtrlDataValidList.AvailableList = availableConnectors;
      ConnectorSelection = ((ConnectorTestCanvasNodeId)m_possibilityArray[0][0]).Type;
      AutoCompleteLaneConfiguration();

      // Runs after connector and lane are settled.
      UpdateTestAppsPresence();
      }

    public override void UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply)
      {
      // The map must hold an entry under this object's ID, and that entry must be an
      // IDbConnectorSetup.
      var connectorSetup = (IDbConnectorSetup)mapOfValueToApply[ObjectData.Attributes.ID];
      ConnectorSelection = connectorSetup.ConnectorSelection.Value;
      LaneConfiguration = connectorSetup.LaneConfiguration.Value;
      }
    
    public void FillCorrelationList(ITestCanvas testCanvas)
      {
      // Both maps are emptied first so rebuilding starts from nothing and no entry from an earlier
      // canvas remains.
      ConnectorSetup.ConnectorForLaneConfigs.Clear();
      ConnectorSetup.LaneConfigsForConnector.Clear();

      foreach (ConnectorType connectorType in m_testFeatureFactory.ConfigList)
        {
        var availableLanes = new List<ConnectorLaneConfiguration>();
        foreach (ConnectorLaneConfiguration laneConfiguration in m_testFeatureFactory.LaneConfigList)
           {
           // A lane configuration belongs to a connector when the canvas has a path joining the
           // lane node and the connector node.
           if (testCanvas.AreChildAndParentNodesInAPath(m_testFeatureFactory.LaneConfigurationNodeId(laneConfiguration), 
                                                       m_testFeatureFactory.NodeId(connectorType)))
            availableLanes.Add(laneConfiguration);
           }
        ConnectorSetup.LaneConfigsForConnector.Add(connectorType, availableLanes);
        }

      // Same path test with the loops swapped, so this map is the inverse of
      // LaneConfigsForConnector: a connector lists a lane exactly when that lane lists the
      // connector.
      foreach (ConnectorLaneConfiguration laneConfiguration in m_testFeatureFactory.LaneConfigList)
        {
        var availableConnectors = new List<ConnectorType>();
        foreach (ConnectorType connectorType in m_testFeatureFactory.ConfigList)
          {
          if (testCanvas.AreChildAndParentNodesInAPath(m_testFeatureFactory.LaneConfigurationNodeId(laneConfiguration),
                                                     m_testFeatureFactory.NodeId(connectorType)))
            availableConnectors.Add(connectorType);
          }
        ConnectorSetup.ConnectorForLaneConfigs.Add(laneConfiguration, availableConnectors);
        }
      }

    /// <summary>
    /// Empties the same two maps that FillCorrelationList fills.
    /// </summary>
    public void ClearCorrelationList()
      {
      ConnectorSetup.ConnectorForLaneConfigs.Clear();
      ConnectorSetup.LaneConfigsForConnector.Clear();
      }

    /// <summary>
    /// Remote support is re-evaluated first, then the lane list is rebuilt for the new connector,
    /// and last the utility nodes are added under the connector's blueprint node.
    /// </summary>
    void LocalDataUpdateAfterConnectorChange()
      {
      m_remoteConnectorStateOperation.ReevaluateState();
      AutoCompleteLaneConfiguration();
      // The six listed connectors get both an MDIO and a CFP utility node; any other connector
      // gets neither.
      switch (ConnectorSelection)
        {
        case ConnectorType.Cfp:
        case ConnectorType.Cxp:
        case ConnectorType.InternalLoopback:
        case ConnectorType.CfpElectricalLoopback:
        case ConnectorType.ProprietaryCxp:
        case ConnectorType.Qsfp:
          AddMdio();
          AddCfp();
          break;
        }
      }

    void LocalDataUpdateAfterConnectorLaneChange()
      {
      // Lane10x10 adds 10 AUI and 10 optic lanes, Lane4x25 adds 10 AUI and 4 optic, Lane4x10 adds
      // 4 AUI and 4 optic; any other value, such as NoLanes, adds nothing.
      switch (LaneConfiguration)
        {
        case ConnectorLaneConfiguration.Lane10x10:
          AddAuiLanes(10);
          AddOpticLanes(10);
          break;

        case ConnectorLaneConfiguration.Lane4x25:
          AddAuiLanes(10);
          AddOpticLanes(4);
          break;

        case ConnectorLaneConfiguration.Lane4x10:
          AddAuiLanes(4);
          AddOpticLanes(4);
          break;
        }
      }

    /// <summary>
    /// Adds one termination node per lane, with ids LaneTypeNodeId(OpticLane, 0) up to numLanes -
    /// 1, all under the current lane blueprint node; numLanes of 0 adds none.
    /// </summary>
    void AddOpticLanes(int numLanes)
      {
      ITestBluePrintElement parentOfNewlyAddedNode = m_connectorLanesDbDataBluePrintSetter.CurrentBluePrintNode;
      for (int lane = 0; lane < numLanes; lane++)
        AddTestBluePrintNode(parentOfNewlyAddedNode, 
                             m_testFeatureFactory.LaneTypeNodeId(ConnectorLaneType.OpticLane, lane),
                             null,
                             ConnectionPointID,
                             BluePrintNodeType.Termination,
                             false);
      }

    /// <summary>
    /// Same as AddOpticLanes but for AUI lane ids.
    /// </summary>
    void AddAuiLanes(int numLanes)
      {
      ITestBluePrintElement parentOfNewlyAddedNode = m_connectorLanesDbDataBluePrintSetter.CurrentBluePrintNode;
      for (int lane = 0; lane < numLanes; lane++)
        AddTestBluePrintNode(parentOfNewlyAddedNode, 
                             m_testFeatureFactory.LaneTypeNodeId(ConnectorLaneType.AuiLane, lane),
                             null,
                             ConnectionPointID,
                             BluePrintNodeType.Termination,
                             false);
      }
     
    /// <summary>
    /// The MDIO utility hangs under the connector blueprint node rather than the lane node.
    /// </summary>
    void AddMdio()
      {
      ITestBluePrintElement parentOfNewlyAddedNode = m_connectorDbDataBluePrintSetter.CurrentBluePrintNode;
      AddTestBluePrintNode(parentOfNewlyAddedNode,
                           m_testFeatureFactory.UtilityNodeId(ConnectorUtilityType.Mdio),
                               null,
                               ConnectionPointID,
                               BluePrintNodeType.Termination,
                               false);
      }

    void AddCfp()
      {
      ITestBluePrintElement parentOfNewlyAddedNode = m_connectorDbDataBluePrintSetter.CurrentBluePrintNode;
      AddTestBluePrintNode(parentOfNewlyAddedNode,
                           m_testFeatureFactory.UtilityNodeId(ConnectorUtilityType.Cfp),
                               null,
                               ConnectionPointID,
                               BluePrintNodeType.Termination,
                               false);
      }

    /// <summary>
    /// Limits the lane configurations to those paired with the current connector in the stored rows
    /// and keeps the current lane when it is still among them.
    /// </summary>
    void AutoCompleteLaneConfiguration()
      {
      // Read before the available list is replaced, so the earlier choice can be kept if still
      // valid.
      ConnectorLaneConfiguration currentLaneConfiguration = LaneConfiguration;

      IList<ConnectorLaneConfiguration> foundMatchingLaneConfigs = new List<ConnectorLaneConfiguration>();
      foreach (IList<ITestCanvasNodeId> nodeIDList in m_possibilityArray)
        {
        if (ConnectorSelection == ((ConnectorTestCanvasNodeId)nodeIDList[0]).Type)
          {
          // A row with only a connector node counts as NoLanes; one entry is added per matching
          // row.
          var laneConfiguration = nodeIDList.Count > 1 ? ((ConnectorLaneConfigurationTestCanvasNodeId)nodeIDList[1]).Type : ConnectorLaneConfiguration.NoLanes;
          foundMatchingLaneConfigs.Add(laneConfiguration);
          }
        }
      m_connectorLanesCtrlDataValidList.AvailableList = foundMatchingLaneConfigs;

      // Example: connector Cfp with rows (Cfp, Lane4x25) and (Cfp, Lane10x10) and current Lane4x10
      // gives {Lane4x25, Lane10x10}, and since Lane4x10 is not in it, Lane4x25 is chosen. This
      // needs at least one row for the selected connector.
      LaneConfiguration = foundMatchingLaneConfigs.Contains(currentLaneConfiguration) ?
                          currentLaneConfiguration :
                          foundMatchingLaneConfigs[0];
      }

    /// <summary>
    /// The data object that every getter here reads and that FillCorrelationList fills; the cast
    /// requires ObjectData.Object to be a DbConnectorSetup.
    /// </summary>
    DbConnectorSetup ConnectorSetup { get { return (DbConnectorSetup)ObjectData.Object; } }
    }
  }
