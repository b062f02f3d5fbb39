/*
 * Manages the setup of a DsnPdh test feature: a mapping value and a position container, both
 * stored in a DbDsnPdhSetup object reached through ObjectData. A new mapping goes to a blueprint
 * setter together with that mapping's canvas node ids and default position infos, which come from
 * static tables. A new position goes to a separate position setter. The blueprint setter is also
 * given LocalMappingRepercussion, which rebuilds the stored position container from the configured
 * node positions. Auto-complete, apply and database update all go through the Mapping and Position
 * properties, and they set Mapping before Position.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Holds no mapping or position state of its own; every read goes through DsnPdhSetup, and
    /// every write goes through one of the two setters built in the constructor.
    /// </summary>
    public class DbDsnPdhSetupCtrl : CtrlTestFeatureSetup, IDbDsnPdhSetupCtrl
    {
        #region Constructor

        /// <summary>
        /// The factory supplies the feature id used as the category and data key, the position
        /// comparer and the per-mapping position controller, so a null factory is rejected at once.
        /// </summary>
        public DbDsnPdhSetupCtrl(IDsnPdhFactory testFeatureFactory,
                                 ITestFeature testFeature,
                                 IWorkContext workContext)
            : base(testFeature,
                   workContext)
        {
            Guard.ThrowIfParamNull(testFeatureFactory, "testFeatureFactory");
            m_testFeatureFactory = testFeatureFactory;

            // Tracks the mapping value together with the list of mappings currently allowed;
            // DoAutoComplete later replaces that list.
            m_dsnPdhCtrlDataValidList =
                new CtrlDataValidList<DsnPdhMapping>(DsnPdhSetup.Mapping);

            // LocalMappingRepercussion is passed as a callback, so the blueprint setter can
            // trigger position resynchronisation through it when it handles a mapping.
            m_dbDataBluePrintSetter =
                new DbDataValidListBluePrintSetter<DsnPdhMapping>(this,
                                                                  m_dsnPdhCtrlDataValidList,
                                                                  m_testFeatureFactory.TestFeatureId,
                                                                  ObjectData.Attributes.ID,
                                                                  BluePrintNodeType.Body,
                                                                  workContext,
                                                                  LocalMappingRepercussion);

            // The position control data is built here and not kept in a field; after this point
            // the position setter and the registered state list refer to it.
            var ctrlDataPosition = new CtrlData<TFDsnPdhPositionContainer>(DsnPdhSetup.Position);
            m_dbDataPositionSetter = new DbDataDsnPdhPositionSetter(this,
                                                                      ctrlDataPosition,
                                                                      m_testFeatureFactory.CreateDbDsnPdhPositionComparer(),
                                                                      m_testFeatureFactory.TestFeatureId,
                                                                      ObjectData.Attributes.ID,
                                                                      workContext);

            // Both control data objects are registered together, so default state handling covers
            // the mapping and the position alike.
            IList<ICtrlDataState> dataStates = new List<ICtrlDataState>
                                                   {
                                                       m_dsnPdhCtrlDataValidList,
                                                       ctrlDataPosition
                                                   };

            StateControlHelper.RegisterDataStateCtrlWithDefaultStateHandling(dataStates);
        }

        #endregion Constructor

        #region public properties

        /// <summary>
        /// Gets the stored mapping; setting it sends the mapping and its default node positions to
        /// the blueprint setter instead of writing the stored value directly.
        /// </summary>
        public DsnPdhMapping Mapping
        {
            get { return DsnPdhSetup.Mapping.Value; }
            set
            {
                // Maps each canvas node of the mapping to its starting position info; for
                // DsnPdhMapping.None both tables hold empty lists, so the dictionary stays empty.
                IDictionary<ITestCanvasNodeId, IInfo> mapOfConfiguredPositions = new Dictionary<ITestCanvasNodeId, IInfo>();
                // Both lookups throw KeyNotFoundException for a mapping that is missing from
                // either static table.
                var nodes = MappingToNodesDictionary[value];
                var infos = MappingToInfosDictionary[value];

                // The node and info lists are matched by index, so each mapping's entries in the
                // two tables must have the same length and order. For example, Ds3E1 pairs the Ds3
                // node with position 1 and the E1 node with position (1, 1).
                for (int index = 0; index < nodes.Count; index++)
                {
                    // Add throws if a node id appears twice in one mapping's node list.
                    mapOfConfiguredPositions.Add(nodes[index], infos[index]);
                }

                m_dbDataBluePrintSetter.SetNewValue(value, mapOfConfiguredPositions);
            }
        }

        /// <summary>
        /// Reads the stored container; writes go through the position setter, which was given the
        /// factory's position comparer.
        /// </summary>
        public TFDsnPdhPositionContainer Position
        {
            get { return DsnPdhSetup.Position.Value; }
            set { m_dbDataPositionSetter.SetNewValue(value); }
        }

        #endregion public properties

        #region Protected methods implementation

        /// <summary>
        /// The argument must be a DbDsnPdhSetupCtrl, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        protected override void DoApplyTest(CtrlTestFeatureSetup testFeatureSetupToApply)
        {
            var mappingToApply = (DbDsnPdhSetupCtrl)testFeatureSetupToApply;
            // Mapping is applied first. LocalMappingRepercussion writes DsnPdhSetup.Position, so
            // assigning Position afterwards keeps the copied position from being overwritten if
            // that callback runs during the mapping assignment.
            Mapping = mappingToApply.Mapping;
            Position = mappingToApply.Position;
        }

        /// <summary>
        /// Replaces the list of allowed mappings with one mapping per valid node set for this
        /// feature, then selects the mapping of the first set.
        /// </summary>
        protected override void DoAutoComplete(IPossibilityArray possibilityArray)
        {
            // Each valid set is a list of canvas node ids, ordered from the highest level down,
            // for example the E4, E3 and E2 nodes for E4E3E2.
            var autoCompleteState = possibilityArray.GetValidSetOfValueForCategory(m_testFeatureFactory.TestFeatureId);

            IList<DsnPdhMapping> list = new List<DsnPdhMapping>();
            foreach (var validSet in autoCompleteState)
            {
                // A set with an unknown node or an unlisted combination makes GetMappingFromList
                // throw; a set with 0 or more than 4 nodes adds None.
                list.Add(GetMappingFromList(validSet));
            }

            m_dsnPdhCtrlDataValidList.AvailableList = list;
            // Relies on at least one valid set being returned, because the first one is indexed
            // without a check.
            Mapping = GetMappingFromList(autoCompleteState[0]);
            UpdateTestAppsPresence();
        }

        /// <summary>
        /// Loads mapping and position from a database object map keyed by this setup's ID; the
        /// entry must exist and must be a DbDsnPdhSetup.
        /// </summary>
        public override void UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply)
        {
            var dbDSNPDHSetup = (DbDsnPdhSetup)mapOfValueToApply[ObjectData.Attributes.ID];

            // Setting the mapping first lets any synchronisation it triggers run before the stored
            // position is restored below.
            Mapping = dbDSNPDHSetup.Mapping.Value;

            // For None no position is copied, so the container keeps whatever the mapping
            // assignment left.
            if(dbDSNPDHSetup.Mapping.Value != DsnPdhMapping.None)
            {
                // The stored position is wrapped in a position utility, and that utility's
                // container is what is assigned, not the raw stored value.
                ITFDsnPdhPositionUtil dsnPdhPositionUtil = new TFDsnPdhPositionUtil(dbDSNPDHSetup.Position.Value);
                Position = dsnPdhPositionUtil.PositionContainer;
            }
        }

        #endregion Protected methods implementation

        #region Local data and methods

        /// <summary>
        /// Callback given to the blueprint setter; it only forwards to SynchronizeDsnPdhPositions.
        /// </summary>
        private void LocalMappingRepercussion ( )
        {
            SynchronizeDsnPdhPositions();
        }

        /// <summary>
        /// Rebuilds the position container from the node positions held by the blueprint setter and
        /// writes it directly to DsnPdhSetup.Position, bypassing the position setter.
        /// </summary>
        private void SynchronizeDsnPdhPositions()
        {
            // Uses the mapping currently stored, so this must run after the new mapping value has
            // reached DsnPdhSetup.
            ITFDsnPdhPositionUtil positionUtil = m_testFeatureFactory.CreateDbDsnPdhPositionController(Mapping);

            // Keys are canvas node ids; each value is expected to be a TFDsnPdhPositionInfo,
            // otherwise the casts below throw InvalidCastException.
            var positions = m_dbDataBluePrintSetter.ConfiguredPositions;
            // A Ds3 chain and an E4-to-E3 chain exclude each other here: when a Ds3 node is
            // present, the E4 branch is skipped even if E4 and E3 nodes are configured.
            if (positions.ContainsKey(DsnPdhFactory.NodeId(DsnPdhMapping.Ds3)))
            {
                // Under Ds3, the lower node's two position fields fill two levels: Position gives
                // the Ds2 number in Ds3 and Position2 gives the E1 or Ds1 number in Ds2. With
                // Ds3Ds1 defaults of (1, 1), both become 1.
                if (positions.ContainsKey(DsnPdhFactory.NodeId(DsnPdhMapping.Ds1)))
                {
                    var info = (TFDsnPdhPositionInfo)positions[DsnPdhFactory.NodeId(DsnPdhMapping.Ds1)];
                    positionUtil.Ds2NumberInDs3 = (uint) info.Position;
                    positionUtil.E1Ds1NumberInDs2 = (uint) info.Position2;
                }
                else if (positions.ContainsKey(DsnPdhFactory.NodeId(DsnPdhMapping.E1)))
                {
                    var info = (TFDsnPdhPositionInfo)positions[DsnPdhFactory.NodeId(DsnPdhMapping.E1)];
                    positionUtil.Ds2NumberInDs3 = (uint) info.Position;
                    positionUtil.E1Ds1NumberInDs2 = (uint) info.Position2;
                }
            }
            else if (positions.ContainsKey(DsnPdhFactory.NodeId(DsnPdhMapping.E4)) &&
                     positions.ContainsKey(DsnPdhFactory.NodeId(DsnPdhMapping.E3)))
            {
                var info = (TFDsnPdhPositionInfo)positions[DsnPdhFactory.NodeId(DsnPdhMapping.E3)];
                positionUtil.E3TimeSlotInE4 = (uint) info.Position;
            }

            // This check runs regardless of the earlier branches, so E4E3E2E1 with default infos
            // sets the E3, E2 and E1 time slots all to 1.
            if (positions.ContainsKey(DsnPdhFactory.NodeId(DsnPdhMapping.E3)) &&
                positions.ContainsKey(DsnPdhFactory.NodeId(DsnPdhMapping.E2)))
            {
                var info = (TFDsnPdhPositionInfo)positions[DsnPdhFactory.NodeId(DsnPdhMapping.E2)];
                positionUtil.E2TimeSlotInE3 = (uint) info.Position;
            }

            // Needs an E2 node as well, so Ds3E1 and E1 alone never set the E1 time slot here.
            if (positions.ContainsKey(DsnPdhFactory.NodeId(DsnPdhMapping.E2)) &&
                positions.ContainsKey(DsnPdhFactory.NodeId(DsnPdhMapping.E1)))
            {
                var info = (TFDsnPdhPositionInfo)positions[DsnPdhFactory.NodeId(DsnPdhMapping.E1)];
                positionUtil.E1TimeSlotInE2 = (uint) info.Position;
            }

            // Fields not set above keep whatever the controller created for the current mapping.
            DsnPdhSetup.Position.Value = positionUtil.PositionContainer;
        }

        /// <summary>
        /// Casts the shared object data on every access; it throws if that object is not a
        /// DbDsnPdhSetup.
        /// </summary>
        private DbDsnPdhSetup DsnPdhSetup
        {
            get { return (DbDsnPdhSetup)ObjectData.Object; }
        }

        /// <summary>
        /// Turns an ordered list of 1 to 4 node ids into a mapping by converting each id and
        /// packing the results right-aligned into a key, with None filling the unused leading
        /// slots. For example, the E3 and E2 nodes give key (None, None, E3, E2), which resolves to
        /// E3E2.
        /// </summary>
        private static DsnPdhMapping GetMappingFromList(IList<ITestCanvasNodeId> possibility)
        {
            DsnPdhMapping mapping; 
            // Order matters: the E2 and E3 nodes listed as E2 then E3 build a key with no table
            // entry, and the lookup throws KeyNotFoundException.
            switch (possibility.Count)
            {
                case 1:
                    mapping = KeyToMappingDictionary[BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.None, DsnPdhMapping.None, NodeIdConversionTable[possibility[0]])];
                    break;
                case 2:
                    mapping = KeyToMappingDictionary[BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.None, NodeIdConversionTable[possibility[0]], NodeIdConversionTable[possibility[1]])];
                    break;
                case 3:
                    mapping = KeyToMappingDictionary[BuildMappingKey(DsnPdhMapping.None, NodeIdConversionTable[possibility[0]], NodeIdConversionTable[possibility[1]], NodeIdConversionTable[possibility[2]])];
                    break;
                case 4:
                    mapping = KeyToMappingDictionary[BuildMappingKey(NodeIdConversionTable[possibility[0]], NodeIdConversionTable[possibility[1]], NodeIdConversionTable[possibility[2]], NodeIdConversionTable[possibility[3]])];
                    break;
                // Empty lists and lists longer than four nodes give None without a lookup; this is
                // the only path that returns None, because KeyToMappingDictionary has no None
                // entry.
                default:
                    mapping = DsnPdhMapping.None;
                    break;
            }

            return mapping;
        }

        /// <summary>
        /// Puts the first value in bits 24 to 31, the second in bits 16 to 23, the third in bits 8
        /// to 15 and the fourth in bits 0 to 7. Keys stay distinct only while every enum value fits
        /// in 8 bits, since the parts are added, not masked.
        /// </summary>
        static uint BuildMappingKey(DsnPdhMapping first, DsnPdhMapping second,
                                    DsnPdhMapping third, DsnPdhMapping fourth)
        {
            return (((uint)first) << 24) + (((uint)second) << 16) + (((uint)third) << 8) + ((uint)fourth);
        }

        /// <summary>
        /// Lists the 14 node chains that are accepted, each written from the highest level to the
        /// lowest; a duplicate key here would make the type's static initialisation fail.
        /// </summary>
        static readonly Dictionary<uint, DsnPdhMapping> KeyToMappingDictionary =
            new Dictionary<uint, DsnPdhMapping>
                {
                    {
                        BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.None, 
                                        DsnPdhMapping.None, DsnPdhMapping.Ds1),
                        DsnPdhMapping.Ds1
                    },

                    {
                        BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.None, 
                                        DsnPdhMapping.None, DsnPdhMapping.Ds3),
                        DsnPdhMapping.Ds3
                    },

                    {
                        BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.None, 
                                        DsnPdhMapping.Ds3, DsnPdhMapping.Ds1),
                        DsnPdhMapping.Ds3Ds1
                    },

                    {
                        BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.None, 
                                        DsnPdhMapping.Ds3, DsnPdhMapping.E1),
                        DsnPdhMapping.Ds3E1
                    },

                    {
                        BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.None, 
                                        DsnPdhMapping.None, DsnPdhMapping.E1),
                        DsnPdhMapping.E1
                    },

                    {
                        BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.None, 
                                        DsnPdhMapping.None, DsnPdhMapping.E2),
                        DsnPdhMapping.E2
                    },

                    {
                        BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.None, 
                                        DsnPdhMapping.E2, DsnPdhMapping.E1),
                        DsnPdhMapping.E2E1
                    },

                    {
                        BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.None, 
                                        DsnPdhMapping.None, DsnPdhMapping.E3),
                        DsnPdhMapping.E3
                    },
                    {
                        BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.None, 
                                        DsnPdhMapping.E3, DsnPdhMapping.E2),
                        DsnPdhMapping.E3E2
                    },
                    {
                        BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.E3, 
                                        DsnPdhMapping.E2, DsnPdhMapping.E1),
                        DsnPdhMapping.E3E2E1
                    },

                    {
                        BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.None, 
                                        DsnPdhMapping.None, DsnPdhMapping.E4),
                        DsnPdhMapping.E4
                    },

                    {
                        BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.None, 
                                        DsnPdhMapping.E4, DsnPdhMapping.E3),
                        DsnPdhMapping.E4E3
                    },

                    {
                        BuildMappingKey(DsnPdhMapping.None, DsnPdhMapping.E4, 
                                        DsnPdhMapping.E3, DsnPdhMapping.E2),
                        DsnPdhMapping.E4E3E2
                    },
                    {
                        BuildMappingKey(DsnPdhMapping.E4, DsnPdhMapping.E3, 
                                        DsnPdhMapping.E2, DsnPdhMapping.E1),
                        DsnPdhMapping.E4E3E2E1
                    }
                };


        /// <summary>
        /// Gives each mapping its canvas nodes in the same top-down order used by the packed keys;
        /// the lists must line up by index with MappingToInfosDictionary.
        /// </summary>
        static readonly Dictionary<DsnPdhMapping, IList<ITestCanvasNodeId>> MappingToNodesDictionary =
            new Dictionary<DsnPdhMapping, IList<ITestCanvasNodeId>>
                {
                    {DsnPdhMapping.None, new List<ITestCanvasNodeId>()},
                    {
                        DsnPdhMapping.E4,
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.E4),
                            }
                    },
                    {
                        DsnPdhMapping.E4E3,
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.E4),
                                DsnPdhFactory.NodeId(DsnPdhMapping.E3),
                            }
                    },
                    {
                        DsnPdhMapping.E4E3E2,
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.E4),
                                DsnPdhFactory.NodeId(DsnPdhMapping.E3),
                                DsnPdhFactory.NodeId(DsnPdhMapping.E2),
                            }
                    },
                    {
                        DsnPdhMapping.E4E3E2E1,
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.E4),
                                DsnPdhFactory.NodeId(DsnPdhMapping.E3),
                                DsnPdhFactory.NodeId(DsnPdhMapping.E2),
                                DsnPdhFactory.NodeId(DsnPdhMapping.E1),
                            }
                    },
                    { 
                        DsnPdhMapping.E3, 
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.E3),
                            }
                    },
                    { 
                        DsnPdhMapping.E3E2, 
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.E3),
                                DsnPdhFactory.NodeId(DsnPdhMapping.E2),
                            }
                    },
                    { 
                        DsnPdhMapping.E3E2E1, 
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.E3),
                                DsnPdhFactory.NodeId(DsnPdhMapping.E2),
                                DsnPdhFactory.NodeId(DsnPdhMapping.E1),
                            }
                    },
                    { 
                        DsnPdhMapping.E2, 
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.E2),
                            }
                    },
                    { 
                        DsnPdhMapping.E2E1, 
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.E2),
                                DsnPdhFactory.NodeId(DsnPdhMapping.E1),
                            }
                    },
                    { 
                        DsnPdhMapping.E1, 
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.E1),
                            }
                    },
                    { 
                        DsnPdhMapping.Ds3, 
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.Ds3),
                            }
                    },
                    { 
                        DsnPdhMapping.Ds3Ds1, 
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.Ds3),
                                DsnPdhFactory.NodeId(DsnPdhMapping.Ds1),
                            }
                    },
                    { 
                        DsnPdhMapping.Ds3E1, 
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.Ds3),
                                DsnPdhFactory.NodeId(DsnPdhMapping.E1),
                            }
                    },
                    { 
                        DsnPdhMapping.Ds1, 
                        new List<ITestCanvasNodeId>
                            {
                                DsnPdhFactory.NodeId(DsnPdhMapping.Ds1),
                            }
                    }
                };

        /// <summary>
        /// Default starting position for each node: 1 everywhere, except the second node of Ds3Ds1
        /// and Ds3E1, which also carries a second position of 1 that SynchronizeDsnPdhPositions
        /// reads as Position2.
        /// </summary>
        static readonly Dictionary<DsnPdhMapping, IList<IInfo>> MappingToInfosDictionary =
     new Dictionary<DsnPdhMapping, IList<IInfo>>
         {
                 { 
                     DsnPdhMapping.None, 
                     new List<IInfo>()
                 },
                 { 
                     DsnPdhMapping.E4, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1)
                         }
                 },
                 { 
                     DsnPdhMapping.E4E3, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1),
                             new TFDsnPdhPositionInfo(1)
                         }
                 },
                 { 
                     DsnPdhMapping.E4E3E2, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1),
                             new TFDsnPdhPositionInfo(1),
                             new TFDsnPdhPositionInfo(1)
                         }
                 },
                 { 
                     DsnPdhMapping.E4E3E2E1, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1),
                             new TFDsnPdhPositionInfo(1),
                             new TFDsnPdhPositionInfo(1),
                             new TFDsnPdhPositionInfo(1)
                         }
                 },
                 { 
                     DsnPdhMapping.E3, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1)
                         }
                 },
                 { 
                     DsnPdhMapping.E3E2, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1),
                             new TFDsnPdhPositionInfo(1)
                         }
                 },
                 { 
                     DsnPdhMapping.E3E2E1, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1),
                             new TFDsnPdhPositionInfo(1),
                             new TFDsnPdhPositionInfo(1)
                         }
                 },
                 { 
                     DsnPdhMapping.E2, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1)
                         }
                 },
                 { 
                     DsnPdhMapping.E2E1, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1),
                             new TFDsnPdhPositionInfo(1)
                         }
                 },
                 { 
                     DsnPdhMapping.E1, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1)
                         }
                 },
                 { 
                     DsnPdhMapping.Ds3, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1)
                         }
                 },
                 { 
                     DsnPdhMapping.Ds3Ds1, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1),
                             new TFDsnPdhPositionInfo(1, 1)
                         }
                 },
                 { 
                     DsnPdhMapping.Ds3E1, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1),
                             new TFDsnPdhPositionInfo(1, 1)
                         }
                 },
                 { 
                     DsnPdhMapping.Ds1, 
                     new List<IInfo>
                         {
                             new TFDsnPdhPositionInfo(1)
                         }
                 }
            };

                /// <summary>
                /// Reverses DsnPdhFactory.NodeId for the six single-level mappings;
                /// GetMappingFromList needs it to turn node ids back into enum values, and an id
                /// outside these six throws KeyNotFoundException.
                /// </summary>
                static readonly Dictionary<ITestCanvasNodeId, DsnPdhMapping> NodeIdConversionTable =
     new Dictionary<ITestCanvasNodeId, DsnPdhMapping>
     {
         {DsnPdhFactory.NodeId(DsnPdhMapping.Ds1), DsnPdhMapping.Ds1 },
         {DsnPdhFactory.NodeId(DsnPdhMapping.Ds3), DsnPdhMapping.Ds3 },
         {DsnPdhFactory.NodeId(DsnPdhMapping.E1), DsnPdhMapping.E1 },
         {DsnPdhFactory.NodeId(DsnPdhMapping.E2), DsnPdhMapping.E2 },
         {DsnPdhFactory.NodeId(DsnPdhMapping.E3), DsnPdhMapping.E3 },
         {DsnPdhFactory.NodeId(DsnPdhMapping.E4), DsnPdhMapping.E4 },
     };
        #endregion Local data and methods

        /// <summary>
        /// Supplies the feature id and creates the position comparer and the per-mapping position
        /// controllers.
        /// </summary>
        private readonly IDsnPdhFactory m_testFeatureFactory;
        /// <summary>
        /// Holds the configured node positions that SynchronizeDsnPdhPositions reads.
        /// </summary>
        private readonly IDbDataBluePrintSetter<DsnPdhMapping> m_dbDataBluePrintSetter;
        /// <summary>
        /// Carries out Position assignments; SynchronizeDsnPdhPositions does not use it.
        /// </summary>
        private readonly IDbDataPositionSetter<TFDsnPdhPositionContainer> m_dbDataPositionSetter;
        /// <summary>
        /// Kept so that DoAutoComplete can replace the list of allowed mappings after construction.
        /// </summary>
        private readonly CtrlDataValidList<DsnPdhMapping> m_dsnPdhCtrlDataValidList;
    }
}
