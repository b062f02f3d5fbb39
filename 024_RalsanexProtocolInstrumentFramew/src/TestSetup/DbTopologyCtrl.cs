/*
 * Drives the topology database object of a test setup, covering both the copy direction and the
 * topology selection. Each setter returns early on an unchanged value. Otherwise it forwards the
 * choice to the COM test setup when one exists, stores it in the shared DbTopology and sends an
 * update for the topology object ID. The static maps translate local enums into COM configuration
 * values. Topology selection goes through a valid-list control that is registered with a state
 * helper for default Editable/Readonly handling. The available list and the allowed-direction map
 * are replaced wholesale, and callers choose whether a notification follows.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using Ralsanex.Protocol.Instrument.Database;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public class DbTopologyCtrl : IDbTopologyCtrl
    {
        /// <summary>
        /// A CopyDirection missing from this map makes the setter throw KeyNotFoundException, but
        /// only when a test setup is present.
        /// </summary>
        static readonly Dictionary<CopyDirection, EDirectionConfiguration> LocalToCopyDirectionConfig =
            new Dictionary<CopyDirection, EDirectionConfiguration>
                {
                    {CopyDirection.CopyTxToRx, EDirectionConfiguration.eDirCfgCopyFromTestInstrumentToPart},
                    {CopyDirection.CopyRxToTx, EDirectionConfiguration.eDirCfgCopyFromPartToTestInstrument},
                };

        /// <summary>
        /// Ten topologies are mapped. Any other value throws from the indexer in TopologySelection
        /// when a test setup exists.
        /// </summary>
        static readonly Dictionary<Topology, ETopologyConfiguration> LocalToTopologyConfig =
            new Dictionary<Topology, ETopologyConfiguration>
                {
                    {Topology.Direct, ETopologyConfiguration.eTpCfgDirect},
                    {Topology.FixedAttenuator, ETopologyConfiguration.eTpCfgFixedAttenuator},
                    {Topology.ActiveOe, ETopologyConfiguration.eTpCfgActiveOE},
                    {Topology.DynamicAttenuator, ETopologyConfiguration.eTpCfgDynamicAttenuator},
                    {Topology.OeInlineFatAttenuator, ETopologyConfiguration.eTpCfgOEInlineFatAttenuator},
                    {Topology.OeSkewReferenceControl, ETopologyConfiguration.eTpCfgOESkewReferenceControl},
                    {Topology.SinglePort, ETopologyConfiguration.eTpCfgSinglePort},
                    {Topology.Decouple, ETopologyConfiguration.eTpCfgDecouple},
                    {Topology.SingleThrough, ETopologyConfiguration.eTpCfgSingleThrough},
                    {Topology.DualRx, ETopologyConfiguration.eTpCfgDualRx},
                };

        readonly IObjectNotifier m_objectNotifier;
        readonly IComTestSetup m_testSetup;
        readonly DbTopology m_dbTopology;
        readonly IDbObjectID m_topologyObjectID;
        readonly IStateControlHelper m_stateControlHelper;

        /// <summary>
        /// The attributed object must hold a DbTopology, because the cast throws
        /// InvalidCastException otherwise.
        /// </summary>
        internal DbTopologyCtrl(IAttributedDbObject attributedTopology, IComTestSetup testSetup, IWorkContext workContext)
        {
            m_objectNotifier = workContext.Services.GetService<IObjectNotifier>();
            m_testSetup = testSetup;

            m_dbTopology = (DbTopology) attributedTopology.Object;
            m_topologyObjectID = attributedTopology.Attributes.ID;

            // The topology data is handled by the state helper, which uses the Editable, Readonly and
            // Editable states given here.
            m_stateControlHelper = new StateControlHelper(new StateHandleObject(attributedTopology, ObjectState.Editable,
                                                                              ObjectState.Readonly,
                                                                              ObjectState.Editable), workContext);

            // The control wraps the topology valid list inside m_dbTopology, so changes made
            // through it land in the shared object. It must exist before it is registered below.
            m_ctrlDataTopology = new CtrlDataValidList<Topology>(m_dbTopology.Topology);

            m_stateControlHelper.RegisterDataStateCtrlWithDefaultStateHandling(new List<ICtrlDataState>
                {
                    m_ctrlDataTopology,
                });
        }

        /// <summary>
        /// Write-only. The COM call comes before the local write, so if the COM side throws, the
        /// stored value and the notification are both skipped.
        /// </summary>
        CopyDirection IDbTopologyCtrl.DirectionSelection
        {
            set
            {
                if (m_dbTopology.DirectionSelection.Value == value)
                {
                    return;
                }

                // Without a test setup, the change is only local and is still notified.
                if (m_testSetup != null)
                {
                    ((IComObjectProvider) m_testSetup).CastToComInterface<IComDecouplableTestSetup>().
                        SetDecoupleToCoupleDirection(LocalToCopyDirectionConfig[value]);
                }

                m_dbTopology.DirectionSelection.Value = value;
                m_objectNotifier.SendUpdate(m_topologyObjectID);
            }
        }

        readonly CtrlDataValidList<Topology> m_ctrlDataTopology;
        /// <summary>
        /// Write-only. It compares and stores through the control rather than directly on
        /// m_dbTopology.
        /// </summary>
        Topology IDbTopologyCtrl.TopologySelection
        {
            set
            {
                if (m_ctrlDataTopology.Value == value)
                {
                    return;
                }

                if (!m_ctrlDataTopology.IsAllowed(value))
                {
                    m_ctrlDataTopology.Value = value;
                }

                // The topology setting is pushed to the COM setup first, for the same reason as
                // the direction setting.
                if (m_testSetup != null)
                {
                    ((IComObjectProvider) m_testSetup).CastToComInterface<IComPortTopologyTestSetup>().SetTopology(LocalToTopologyConfig[value]);
                }

                m_ctrlDataTopology.Value = value;
                m_objectNotifier.SendUpdate(m_topologyObjectID);
            }
        }

        /// <summary>
        /// Clears and refills the existing list instead of replacing it, so anyone holding that
        /// list sees the new entries. An empty newList leaves no topologies available.
        /// </summary>
        public void UpdateAvailableList(IList<Topology> newList, bool sendUpdate)
        {
            m_dbTopology.Topology.AvailableList.Clear();
            foreach (var element in newList)
            {
                m_dbTopology.Topology.AvailableList.Add(element);
            }

            // Passing false lets a caller make several updates and then send a single
            // notification.
            if (sendUpdate)
            {
                m_objectNotifier.SendUpdate(m_topologyObjectID);
            }
        }
        /// <summary>
        /// Replaces the map contents in place, in the same way as UpdateAvailableList.
        /// </summary>
        public void UpdateAllowedDirections(IDictionary<Topology, TransmissionDirection> allowedDirections, bool sendUpdate)
        {
            m_dbTopology.AllowedDirections.Clear();
            foreach (var allowedDirectionPair in allowedDirections)
            {
                m_dbTopology.AllowedDirections.Add(allowedDirectionPair.Key, allowedDirectionPair.Value);
            }

            if (sendUpdate)
            {
                m_objectNotifier.SendUpdate(m_topologyObjectID);
            }
        }

        public IStateControlHelper StateControlHelper
        {
            get
            {
                return m_stateControlHelper;
            }
        }
    }
}
