/*
 * Keeps a database object's two connector/interface lookup tables in step with a test canvas.
 * PrepareTestCanvas adds fixed parent-child links from connector nodes, and from three
 * lane-configuration nodes, to interface nodes, and CleanTestCanvas removes the same links.
 * FillCorrelationList then asks the canvas, for every pair of configured connector and interface
 * types, whether they lie on a path, and writes the answers both ways into the
 * DbConnectorInterfaceInterconnect taken from the constructor's attributed object. Both factories
 * supply the node ids used for adding, removing and querying. An update notification goes out only
 * once that object is in the index.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Interconnect between the Db Control and the config lists.
    /// </summary>
    public class CtrlConnectorInterfaceInterconnect : ICtrlTestFeatureInterconnect
    {
        // This is the database object for which this interconnect is for.
        private readonly DbConnectorInterfaceInterconnect m_dbConnectorInterfaceInterconnect;

        // Db object id for the object the interconnect is for.
        private readonly IDbObjectID m_connectorInterfaceInterconnectObjectId;

        // The connector factory.
        private readonly IConnectorFactory m_connectorFactory;

        // The interface factory
        private readonly IInterfaceFactory m_interfaceFactory;

        // Helper class for the notifying of updates.
        private readonly IObjectNotifier m_objectNotifier;

        // Index class.
        private readonly IInternalDbObjectIndexer m_objectIndexer;

        // State control helper
        private IStateControlHelper m_connectorInterfaceInterconnectStateControlHelper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="attributedObject"></param>
        /// <param name="connectorFactory"></param>
        /// <param name="interfaceFactory"></param>
        /// <param name="workContext"></param>
        public CtrlConnectorInterfaceInterconnect(IAttributedDbObject attributedObject, IConnectorFactory connectorFactory, IInterfaceFactory interfaceFactory, IWorkContext workContext)
        {
            // These guards run before attributedObject is dereferenced, so a null argument is
            // reported by Guard rather than failing in the cast or property reads below.
            Guard.ThrowIfParamNull(attributedObject, "dbConnectorInterfaceInterconnect");
            Guard.ThrowIfParamNull(connectorFactory, "connectorFactory");
            Guard.ThrowIfParamNull(interfaceFactory, "interfaceFactory");

            // The explicit cast throws InvalidCastException if the wrapped object is of another
            // type; the instance is kept so FillCorrelationList can clear and refill its two
            // tables in place.
            m_dbConnectorInterfaceInterconnect = (DbConnectorInterfaceInterconnect)attributedObject.Object;

            // The ID is kept on its own for the index check and the update notification at the end
            // of FillCorrelationList.
            m_connectorInterfaceInterconnectObjectId = attributedObject.Attributes.ID;
            m_connectorFactory = connectorFactory;
            m_interfaceFactory = interfaceFactory;

            // Both services are looked up once here and reused on every FillCorrelationList call.
            m_objectNotifier = workContext.Services.GetService<IObjectNotifier>();
            m_objectIndexer = workContext.Services.GetService<IInternalDbObjectIndexer>();

            // All three states passed are Readonly, so the helper is given the same state for
            // every slot it takes.
            IStateHandledObject stateHandleObject = new StateHandleObject(attributedObject, ObjectState.Readonly, ObjectState.Readonly, ObjectState.Readonly);
            m_connectorInterfaceInterconnectStateControlHelper = new StateControlHelper(stateHandleObject, workContext);
        }

        /// <summary>
        /// Method called when the test canvas has been defined.
        /// </summary>
        /// <param name="testCanvas"></param>
        void ICtrlTestFeatureInterconnect.PrepareTestCanvas(ITestCanvas testCanvas)
        {
            // LANE A
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Trn), m_interfaceFactory.NodeId(InterfaceType.Oc768), 1);
            // Every link goes from a connector node as parent to an interface node as child, all
            // with the same third argument, 1; CleanTestCanvas removes exactly these 42 pairs in
            // the same order, so a pair added here needs a matching removal there.
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Xfp), m_interfaceFactory.NodeId(InterfaceType.Oc192), 1);

            // Required to object building to work, sadly
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.SfpPlus), m_interfaceFactory.NodeId(InterfaceType.Oc192), 1);

            // LANE A + B
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType.Oc3), 1);
            // Sfp is parent to several interfaces; each call adds one separate link, here Oc12
            // beside Oc3 and Oc48.
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType.Oc12), 1);
            // not sure if this Background or Local comm, but since there is a connection between Backgroundund and term, need
            // to add this too
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType.Oc48), 1);

            // Encoder signals  go directly to A and A+B movement in addition
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.Ds3), 1);
            // Bnc fans out further below as well (E3, E4, Sts1e, Sts3e, Stm0e, Stm1e, E1), which
            // gives it nine interface children in all.
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.E2), 1);

            // LANE B
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Trn), m_interfaceFactory.NodeId(InterfaceType.Stm256), 1);
            // Xfp and SfpPlus both feed Stm64, as they both feed Oc192 above, so one interface can
            // have several connector parents.
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Xfp), m_interfaceFactory.NodeId(InterfaceType.Stm64), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.SfpPlus), m_interfaceFactory.NodeId(InterfaceType.Stm64), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType.Stm1), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType.Stm4), 1);
            // Sfp is parent to Stm1, Stm4 and Stm16 here, just as it is to Oc3, Oc12 and Oc48
            // above.
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType.Stm16), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.E3), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.E4), 1);

            // Input A to terminal (almost) everything
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.Sts1e), 1);
            // Ds1 and E1 each get parents from several connector types: Ds1 from Bantam and Rj48c,
            // E1 from Bnc, Bantam and Rj48c.
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bantam), m_interfaceFactory.NodeId(InterfaceType.Ds1), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Rj48c), m_interfaceFactory.NodeId(InterfaceType.Ds1), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.Sts3e), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.Stm0e), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.Stm1e), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.E1), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bantam), m_interfaceFactory.NodeId(InterfaceType.E1), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Rj48c), m_interfaceFactory.NodeId(InterfaceType.E1), 1);

            // Lane A/B/C lane configuration to MDA
            testCanvas.AddParentChildConnection(m_connectorFactory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane10x10), m_interfaceFactory.NodeId(InterfaceType._100Gb), 1);
            // These three links use LaneConfigurationNodeId rather than NodeId, so their parents
            // are lane-configuration nodes; _100Gb gets two such parents and _40Gb one.
            testCanvas.AddParentChildConnection(m_connectorFactory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x25), m_interfaceFactory.NodeId(InterfaceType._100Gb), 1);
            // Lane A lane configuration to MEA
            testCanvas.AddParentChildConnection(m_connectorFactory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x10), m_interfaceFactory.NodeId(InterfaceType._40Gb), 1);

            // LANE A + B timing
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Xfp), m_interfaceFactory.NodeId(InterfaceType._10GbLan), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.SfpPlus), m_interfaceFactory.NodeId(InterfaceType._10GbLan), 1);
            // Xfp and SfpPlus each get both _10GbLan and _10GbWan, four links in all.
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Xfp), m_interfaceFactory.NodeId(InterfaceType._10GbWan), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.SfpPlus), m_interfaceFactory.NodeId(InterfaceType._10GbWan), 1);

            // TLSC
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType._100BaseX), 1);
            // Rj45 appears only in this group, as parent of the three BaseT interfaces, while the
            // two BaseX interfaces hang from Sfp.
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Rj45), m_interfaceFactory.NodeId(InterfaceType._10BaseT), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType._1000BaseX), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Rj45), m_interfaceFactory.NodeId(InterfaceType._100BaseT), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Rj45), m_interfaceFactory.NodeId(InterfaceType._1000BaseT), 1);

            // LANE A/B/C
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Xfp), m_interfaceFactory.NodeId(InterfaceType._10x), 1);
            // Xfp and SfpPlus share _10x, while _1x, _2x and _4x all hang from Sfp.
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.SfpPlus), m_interfaceFactory.NodeId(InterfaceType._10x), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType._1x), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType._2x), 1);
            testCanvas.AddParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType._4x), 1);
        }

        /// <summary>
        /// Method called when the test canvas elements should be enabled (used or depending on the case).
        /// </summary>
        /// <param name="testCanvas"></param>
        void ICtrlTestFeatureInterconnect.EnableTestCanvasElements(ITestCanvas testCanvas)
        {
            // Interconnect is instantiated per graph
            // Can not set a graph empty at zero case, since the graph might be used for multiple test cases.
        }

        /// <summary>
        /// Method called when the test canvas should be cleaned.
        /// Remove all defined connections.
        /// </summary>
        /// <param name="testCanvas"></param>
        void ICtrlTestFeatureInterconnect.CleanTestCanvas(ITestCanvas testCanvas)
        {
            // LANE A
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Trn), m_interfaceFactory.NodeId(InterfaceType.Oc768));
            // Each call mirrors one AddParentChildConnection in PrepareTestCanvas, with the same
            // parent and child ids but no third argument.
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Xfp), m_interfaceFactory.NodeId(InterfaceType.Oc192));

            // Required to object building to work, sadly
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.SfpPlus), m_interfaceFactory.NodeId(InterfaceType.Oc192));

            // LANE A + B
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType.Oc3));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType.Oc12));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType.Oc48));

            // Encoder signals
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.Ds3));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.E2));

            // LANE B
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Trn), m_interfaceFactory.NodeId(InterfaceType.Stm256));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Xfp), m_interfaceFactory.NodeId(InterfaceType.Stm64));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.SfpPlus), m_interfaceFactory.NodeId(InterfaceType.Stm64));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType.Stm1));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType.Stm4));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType.Stm16));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.E3));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.E4));

            // Input A to terminal (almost) everything
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.Sts1e));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bantam), m_interfaceFactory.NodeId(InterfaceType.Ds1));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Rj48c), m_interfaceFactory.NodeId(InterfaceType.Ds1));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.Sts3e));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.Stm0e));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.Stm1e));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bnc), m_interfaceFactory.NodeId(InterfaceType.E1));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Bantam), m_interfaceFactory.NodeId(InterfaceType.E1));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Rj48c), m_interfaceFactory.NodeId(InterfaceType.E1));

            // Lane A/B/C lane configuration to MDA
            testCanvas.RemoveParentChildConnection(m_connectorFactory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane10x10), m_interfaceFactory.NodeId(InterfaceType._100Gb));
            // Lane-configuration parents are built with LaneConfigurationNodeId here too, matching
            // the ids used when they were added.
            testCanvas.RemoveParentChildConnection(m_connectorFactory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x25), m_interfaceFactory.NodeId(InterfaceType._100Gb));
            // Lane A lane configuration to MEA
            testCanvas.RemoveParentChildConnection(m_connectorFactory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x10), m_interfaceFactory.NodeId(InterfaceType._40Gb));

            // LANE A + B timing
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Xfp), m_interfaceFactory.NodeId(InterfaceType._10GbLan));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.SfpPlus), m_interfaceFactory.NodeId(InterfaceType._10GbLan));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Xfp), m_interfaceFactory.NodeId(InterfaceType._10GbWan));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.SfpPlus), m_interfaceFactory.NodeId(InterfaceType._10GbWan));

            // TLSC
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType._100BaseX));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Rj45), m_interfaceFactory.NodeId(InterfaceType._10BaseT));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType._1000BaseX));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Rj45), m_interfaceFactory.NodeId(InterfaceType._100BaseT));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Rj45), m_interfaceFactory.NodeId(InterfaceType._1000BaseT));

            // LANE A/B/C
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Xfp), m_interfaceFactory.NodeId(InterfaceType._10x));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.SfpPlus), m_interfaceFactory.NodeId(InterfaceType._10x));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType._1x));
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType._2x));
            // Only the links added in PrepareTestCanvas are named here; this method leaves alone
            // any connection it did not add.
            testCanvas.RemoveParentChildConnection(m_connectorFactory.NodeId(ConnectorType.Sfp), m_interfaceFactory.NodeId(InterfaceType._4x));
        }

        /// <summary>
        /// Fills the correlation lists between connectors and interfaces from the test canvas paths.
        /// </summary>
        /// <param name="testCanvas"></param>
        public void FillCorrelationList(ITestCanvas testCanvas)
        {
            // Both tables are emptied first so each call rebuilds them from the current canvas
            // instead of adding to earlier results.
            m_dbConnectorInterfaceInterconnect.InterfacesForConnector.Clear();
            m_dbConnectorInterfaceInterconnect.ConnnectorsForInterface.Clear();

            List<InterfaceType> interfaceTypes;
            // Every type in the connector ConfigList gets an entry, even when no configured
            // interface is reachable, in which case its list is empty.
            foreach (ConnectorType connectorType in m_connectorFactory.ConfigList)
            {
                interfaceTypes = new List<InterfaceType>();
                foreach (InterfaceType interfaceType in m_interfaceFactory.ConfigList)
                {
                    // Arguments go child first, parent second: the interface node is the child and
                    // the connector node the parent, the same direction as the links added in
                    // PrepareTestCanvas. For example, with the Sfp to Oc3 link on the canvas and
                    // both types configured, Oc3 goes into Sfp's list.
                    if (testCanvas.AreChildAndParentNodesInAPath((TestCanvasNodeId)m_interfaceFactory.NodeId(interfaceType),
                        (TestCanvasNodeId)m_connectorFactory.NodeId(connectorType)))
                        interfaceTypes.Add(interfaceType);
                }
                // A fresh list is built for each connector, so no two entries share a list
                // instance.
                m_dbConnectorInterfaceInterconnect.InterfacesForConnector.Add(connectorType, interfaceTypes);
            }

            List<ConnectorType> connectorTypes;
            // The second pass runs the same query with the loops swapped, so
            // ConnnectorsForInterface is the inverse of InterfacesForConnector: Sfp is in Oc3's
            // list exactly when Oc3 is in Sfp's list.
            foreach (var interfaceType in m_interfaceFactory.ConfigList)
            {
                connectorTypes = new List<ConnectorType>();
                foreach (var connectorType in m_connectorFactory.ConfigList)
                {
                    // The casts throw InvalidCastException if a factory returns an id that is not
                    // a TestCanvasNodeId; only ConnectorType ids are queried, never the
                    // lane-configuration ids.
                    if (testCanvas.AreChildAndParentNodesInAPath((TestCanvasNodeId)m_interfaceFactory.NodeId(interfaceType),
                        (TestCanvasNodeId)m_connectorFactory.NodeId(connectorType)))
                        connectorTypes.Add(connectorType);
                }
                // Every type in the interface ConfigList gets an entry, empty if no configured
                // connector reaches it.
                m_dbConnectorInterfaceInterconnect.ConnnectorsForInterface.Add(interfaceType, connectorTypes);
            }

            //Finally, mark the object as updated if it has already been added to the index.
            if (m_objectIndexer.ContainsID(m_connectorInterfaceInterconnectObjectId))
            {
                // The tables are refilled whether or not the object is indexed; only this
                // notification is skipped when it is not.
                m_objectNotifier.SendUpdate(m_connectorInterfaceInterconnectObjectId);
            }          
        }
    }
}
