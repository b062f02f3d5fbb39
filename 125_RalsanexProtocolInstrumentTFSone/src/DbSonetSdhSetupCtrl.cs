/*
 * Keeps a SONET/SDH test setup object in step with the test canvas: a rate, a mapping, and
 * high-order and low-order positions, with the high-order and low-order types derived from the
 * mapping. The static tables translate between a mapping value, its (Ho, Lo) pair and the canvas
 * node ids it occupies. They work in both directions: GetConfigFromNodeList reads nodes back into
 * a mapping for auto-complete, while the Mapping setter turns a mapping into nodes plus default
 * positions. Every public write goes through a blueprint or position setter built in the
 * constructor. The mapping setter is given LocalMappingRepercussion, which copies configured
 * positions into the object, derives Ho and Lo, and re-evaluates the position fields' state.
 * Default high-order positions are computed from the current Rate, so callers set Rate before
 * Mapping and copy explicit positions only after Mapping.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.CapabilitiesManagerTypes;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Controller for a single DbSonetSdhSetup object reached through base.ObjectData. Public
    /// setters route through the setter fields rather than writing the object directly; the derived
    /// Ho, Lo and position values written in LocalMappingRepercussion and SynchronizeHoLoPositions
    /// are the exception.
    /// </summary>
    public class DbSonetSdhSetupCtrl : CtrlTestFeatureSetup, IDbSonetSdhSetupCtrl
    {
        /// <summary>
        /// Supplies the test feature id, the rate node id used by the Rate setter and the position
        /// comparers. It is assigned once in the constructor after a null check.
        /// </summary>
        private readonly ISonetSdhFactory m_testFeatureFactory;
        /// <summary>
        /// Writes Rate together with its rate canvas node; created with RateType.None as its
        /// default and no repercussion callback.
        /// </summary>
        private readonly IDbDataBluePrintSetter<RateType> m_dbDataBluePrintRateSetter;
        /// <summary>
        /// Writes Mapping together with its canvas node positions. It is handed
        /// LocalMappingRepercussion as its callback, and its ConfiguredPositions are read back in
        /// SynchronizeHoLoPositions.
        /// </summary>
        private readonly IDbDataBluePrintSetter<SonetSdhMapping> m_dbDataBluePrintMappingSetter;
        /// <summary>
        /// Writes HoPosition through a setter built with the factory's high-order comparer.
        /// </summary>
        private readonly IDbDataPositionSetter<TFSonetSdhHoPositionContainer> m_dbDataHoPositionSetter;
        /// <summary>
        /// Writes LoPosition through a setter built with the factory's low-order comparer.
        /// </summary>
        private readonly IDbDataPositionSetter<TFSonetSdhLoPositionContainer> m_dbDataLoPositionSetter;
        /// <summary>
        /// Holds the mapping value plus the list of mappings offered as valid; DoAutoComplete
        /// replaces that list from the canvas possibilities.
        /// </summary>
        private readonly CtrlDataValidList<SonetSdhMapping> m_ctrlDataValidListMapping;
        /// <summary>
        /// Governs the state of Lo and LoPosition through LoStateEvaluator, so those fields count
        /// as supported only while Lo is not None; re-evaluated at the end of
        /// LocalMappingRepercussion.
        /// </summary>
        private readonly IStateOperation m_loStateController;
        /// <summary>
        /// Governs HoPosition and is re-evaluated after each mapping change, right after the
        /// low-order controller.
        /// </summary>
        private readonly IStateOperation m_hoStateController;

        /// <summary>
        /// Reverse lookup from an (Ho, Lo) pair packed by BuildHoLoKey to the mapping, used by
        /// GetConfigFromNodeList. Pairs not listed, such as Au3 with Tu3 or Sts1 with a Tu type,
        /// have no entry, and looking them up throws KeyNotFoundException. A duplicate key here
        /// would make the static initializer fail when the class is first used.
        /// </summary>
        private static readonly Dictionary<uint, SonetSdhMapping> HoLoToMappingDictionary = new Dictionary<uint, SonetSdhMapping>
                                                                                                {
                                                                                                {BuildHoLoKey(HoType.None, LoType.None), SonetSdhMapping.None},
                                                                                                {BuildHoLoKey(HoType.Sts1,  LoType.None), SonetSdhMapping.Sts1},
                                                                                                {BuildHoLoKey(HoType.Sts3c,  LoType.None), SonetSdhMapping.Sts3c},
                                                                                                {BuildHoLoKey(HoType.Sts12c,  LoType.None), SonetSdhMapping.Sts12c},
                                                                                                {BuildHoLoKey(HoType.Sts48c,  LoType.None), SonetSdhMapping.Sts48c},
                                                                                                {BuildHoLoKey(HoType.Sts192c,  LoType.None), SonetSdhMapping.Sts192c},
                                                                                                {BuildHoLoKey(HoType.Sts768c,  LoType.None), SonetSdhMapping.Sts768c},

                                                                                                {BuildHoLoKey(HoType.Sts1,  LoType.Vt15),  SonetSdhMapping.Sts1Vt15},
                                                                                                {BuildHoLoKey(HoType.Sts1,  LoType.Vt2),  SonetSdhMapping.Sts1Vt2},
                                                                                                {BuildHoLoKey(HoType.Sts1,  LoType.Vt6),  SonetSdhMapping.Sts1Vt6},
                                                                                                
                                                                                                {BuildHoLoKey(HoType.Au3,  LoType.None), SonetSdhMapping.Au3},
                                                                                                {BuildHoLoKey(HoType.Au4,  LoType.None), SonetSdhMapping.Au4},
                                                                                                {BuildHoLoKey(HoType.Au44c,  LoType.None), SonetSdhMapping.Au44c},
                                                                                                {BuildHoLoKey(HoType.Au416c, LoType.None), SonetSdhMapping.Au416c},
                                                                                                {BuildHoLoKey(HoType.Au464c, LoType.None), SonetSdhMapping.Au464c},
                                                                                                {BuildHoLoKey(HoType.Au4256c, LoType.None), SonetSdhMapping.Au4256c},
                                                                                                
                                                                                                {BuildHoLoKey(HoType.Au3,  LoType.Tu11), SonetSdhMapping.Au3Tu11},
                                                                                                {BuildHoLoKey(HoType.Au3,  LoType.Tu12), SonetSdhMapping.Au3Tu12},
                                                                                                {BuildHoLoKey(HoType.Au3,  LoType.Tu2), SonetSdhMapping.Au3Tu2},

                                                                                                {BuildHoLoKey(HoType.Au4,  LoType.Tu11), SonetSdhMapping.Au4Tu11},
                                                                                                {BuildHoLoKey(HoType.Au4,  LoType.Tu12), SonetSdhMapping.Au4Tu12},
                                                                                                {BuildHoLoKey(HoType.Au4,  LoType.Tu2), SonetSdhMapping.Au4Tu2},
                                                                                                {BuildHoLoKey(HoType.Au4,  LoType.Tu3), SonetSdhMapping.Au4Tu3}
                                                                                                };

        /// <summary>
        /// Mapping to high-order type. Each mapping with a low-order part maps to its carrying
        /// high-order type; for example, Au4Tu12 gives Au4. Used by the Mapping setter and
        /// LocalMappingRepercussion, which both throw KeyNotFoundException for a mapping missing
        /// from this table.
        /// </summary>
        private static readonly Dictionary<SonetSdhMapping, HoType> MappingToHoDictionary = new Dictionary<SonetSdhMapping, HoType>
                                                                                                {
                                                                                                {SonetSdhMapping.None, HoType.None},
                                                                                                {SonetSdhMapping.Sts1, HoType.Sts1},
                                                                                                {SonetSdhMapping.Sts3c, HoType.Sts3c},
                                                                                                {SonetSdhMapping.Sts12c, HoType.Sts12c},
                                                                                                {SonetSdhMapping.Sts48c, HoType.Sts48c},
                                                                                                {SonetSdhMapping.Sts192c, HoType.Sts192c},
                                                                                                {SonetSdhMapping.Sts768c, HoType.Sts768c},


                                                                                                {SonetSdhMapping.Sts1Vt15, HoType.Sts1},
                                                                                                {SonetSdhMapping.Sts1Vt2, HoType.Sts1},
                                                                                                {SonetSdhMapping.Sts1Vt6, HoType.Sts1},

                                                                                                {SonetSdhMapping.Au3, HoType.Au3},
                                                                                                {SonetSdhMapping.Au4, HoType.Au4},
                                                                                                {SonetSdhMapping.Au44c, HoType.Au44c},
                                                                                                {SonetSdhMapping.Au416c, HoType.Au416c},
                                                                                                {SonetSdhMapping.Au464c, HoType.Au464c},
                                                                                                {SonetSdhMapping.Au4256c, HoType.Au4256c},


                                                                                                {SonetSdhMapping.Au3Tu11, HoType.Au3},
                                                                                                {SonetSdhMapping.Au3Tu12, HoType.Au3},
                                                                                                {SonetSdhMapping.Au3Tu2, HoType.Au3},

                                                                                                {SonetSdhMapping.Au4Tu11, HoType.Au4},
                                                                                                {SonetSdhMapping.Au4Tu12, HoType.Au4},
                                                                                                {SonetSdhMapping.Au4Tu2, HoType.Au4},
                                                                                                {SonetSdhMapping.Au4Tu3, HoType.Au4}
                                                                                                };

        /// <summary>
        /// Mapping to low-order type, None for each mapping without a low-order part. Together with
        /// the previous table it inverts HoLoToMappingDictionary, so decoding a pair to a mapping
        /// and splitting it again yields the same pair.
        /// </summary>
        private static readonly Dictionary<SonetSdhMapping, LoType> MappingToLoDictionary = new Dictionary<SonetSdhMapping, LoType>
                                                                                                {
                                                                                                {SonetSdhMapping.None, LoType.None},
                                                                                                {SonetSdhMapping.Sts1, LoType.None},
                                                                                                {SonetSdhMapping.Sts3c, LoType.None},
                                                                                                {SonetSdhMapping.Sts12c, LoType.None},
                                                                                                {SonetSdhMapping.Sts48c, LoType.None},
                                                                                                {SonetSdhMapping.Sts192c, LoType.None},
                                                                                                {SonetSdhMapping.Sts768c, LoType.None},


                                                                                                {SonetSdhMapping.Sts1Vt15, LoType.Vt15},
                                                                                                {SonetSdhMapping.Sts1Vt2, LoType.Vt2},
                                                                                                {SonetSdhMapping.Sts1Vt6, LoType.Vt6},

                                                                                                {SonetSdhMapping.Au3, LoType.None},
                                                                                                {SonetSdhMapping.Au4, LoType.None},
                                                                                                {SonetSdhMapping.Au44c, LoType.None},
                                                                                                {SonetSdhMapping.Au416c, LoType.None},
                                                                                                {SonetSdhMapping.Au464c, LoType.None},
                                                                                                {SonetSdhMapping.Au4256c, LoType.None},


                                                                                                {SonetSdhMapping.Au3Tu11, LoType.Tu11},
                                                                                                {SonetSdhMapping.Au3Tu12, LoType.Tu12},
                                                                                                {SonetSdhMapping.Au3Tu2, LoType.Tu2},

                                                                                                {SonetSdhMapping.Au4Tu11, LoType.Tu11},
                                                                                                {SonetSdhMapping.Au4Tu12, LoType.Tu12},
                                                                                                {SonetSdhMapping.Au4Tu2, LoType.Tu2},
                                                                                                {SonetSdhMapping.Au4Tu3, LoType.Tu3}
                                                                                             };

        /// <summary>
        /// Canvas nodes each mapping occupies, with the high-order node first and the low-order
        /// node second; the Mapping setter indexes [0] and [1] on that order. None has an empty
        /// list. The lists are static and so are shared by every instance of the control.
        /// </summary>
        private static readonly Dictionary<SonetSdhMapping, IList<ITestCanvasNodeId>> MappingToNodesDictionary = new Dictionary<SonetSdhMapping, IList<ITestCanvasNodeId>>
                                                                                                                {
                                                                                                                {SonetSdhMapping.None,                  new List<ITestCanvasNodeId>()},
                                                                                                                {SonetSdhMapping.Sts1,                   new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Sts1)}},
                                                                                                                {SonetSdhMapping.Sts3c,             new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Sts3c)}},
                                                                                                                {SonetSdhMapping.Sts12c,             new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Sts12c)}},
                                                                                                                {SonetSdhMapping.Sts48c,             new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Sts48c)}},
                                                                                                                {SonetSdhMapping.Sts192c,             new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Sts192c)}},
                                                                                                                {SonetSdhMapping.Sts768c,             new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Sts768c)}},

                                                                                                                {SonetSdhMapping.Sts1Vt15,          new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Sts1),  SonetSdhFactory.LopNodeId(LoType.Vt15)}},
                                                                                                                {SonetSdhMapping.Sts1Vt2,          new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Sts1),  SonetSdhFactory.LopNodeId(LoType.Vt2)}},
                                                                                                                {SonetSdhMapping.Sts1Vt6,          new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Sts1),  SonetSdhFactory.LopNodeId(LoType.Vt6)}},
                                                                                                                
                                                                                                                {SonetSdhMapping.Au3,             new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Au3)}},
                                                                                                                {SonetSdhMapping.Au4,             new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Au4)}},
                                                                                                                {SonetSdhMapping.Au44c,             new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Au44c)}},
                                                                                                                {SonetSdhMapping.Au416c,           new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Au416c)}},
                                                                                                                {SonetSdhMapping.Au464c,           new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Au464c)}},
                                                                                                                {SonetSdhMapping.Au4256c,           new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Au4256c)}},
                                                                                                                
                                                                                                                {SonetSdhMapping.Au3Tu11,          new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Au3),  SonetSdhFactory.LopNodeId(LoType.Tu11)}},
                                                                                                                {SonetSdhMapping.Au3Tu12,          new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Au3),  SonetSdhFactory.LopNodeId(LoType.Tu12)}},
                                                                                                                {SonetSdhMapping.Au3Tu2,          new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Au3),  SonetSdhFactory.LopNodeId(LoType.Tu2)}},

                                                                                                                {SonetSdhMapping.Au4Tu11,          new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Au4),  SonetSdhFactory.LopNodeId(LoType.Tu11)}},
                                                                                                                {SonetSdhMapping.Au4Tu12,          new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Au4),  SonetSdhFactory.LopNodeId(LoType.Tu12)}},
                                                                                                                {SonetSdhMapping.Au4Tu2,          new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Au4),  SonetSdhFactory.LopNodeId(LoType.Tu2)}},
                                                                                                                {SonetSdhMapping.Au4Tu3,          new List<ITestCanvasNodeId> {SonetSdhFactory.HopNodeId(HoType.Au4),  SonetSdhFactory.LopNodeId(LoType.Tu3)}}
                                                                                                                };
        /// <summary>
        /// Builds the four setters and their state controllers in sequence. Rate and mapping share
        /// default state handling, high-order position has its own controller, and low-order type
        /// and position share a controller gated by LoStateEvaluator. The base constructor runs
        /// first, so base.ObjectData is already available for the object id passed to every setter.
        /// </summary>
        public DbSonetSdhSetupCtrl(ISonetSdhFactory testFeatureFactory, ITestFeature testFeature, IWorkContext workContext) : base(testFeature, workContext)
        {
            // Throws before any field is set if the factory is null; testFeature and workContext
            // go to the base without a check here.
            Guard.ThrowIfParamNull(testFeatureFactory, "testFeatureFactory");

            m_testFeatureFactory = testFeatureFactory;

            // Wraps the object's Rate field; the same instance is passed to the setter and
            // registered for state handling below, so both act on one wrapper.
            CtrlData<RateType> rate = new CtrlData<RateType>(SonetSdhSetup.Rate);


            // Arguments are the owning control, the wrapped field, the feature id, the object id,
            // the node type, the context, the default value and a null callback, so a rate change
            // does not itself recompute Ho, Lo or positions.
            m_dbDataBluePrintRateSetter = new DbDataBluePrintSetter<RateType>(
                this,
                rate,
                m_testFeatureFactory.TestFeatureId,
                base.ObjectData.Attributes.ID,
                BluePrintNodeType.Body,
                workContext,
                RateType.None,
                null);

            #region Mapping Handling

            // Kept as a field, unlike the rate wrapper, so DoAutoComplete can replace its
            // available list later.
            m_ctrlDataValidListMapping = new CtrlDataValidList<SonetSdhMapping>(SonetSdhSetup.Mapping);

            // Same argument order as the rate setter, but passing LocalMappingRepercussion, so a
            // mapping change also updates Ho, Lo and the position fields.
            m_dbDataBluePrintMappingSetter = new DbDataValidListBluePrintSetter<SonetSdhMapping>(
                this,
                m_ctrlDataValidListMapping,
                m_testFeatureFactory.TestFeatureId,
                base.ObjectData.Attributes.ID,
                BluePrintNodeType.Body,
                workContext,
                SonetSdhMapping.None,
                LocalMappingRepercussion);

            // The rate wrapper and the mapping wrapper are registered as one group.
            IList<ICtrlDataState> mappingCtrlAttributes = new List<ICtrlDataState>
                                                        {
                                                            rate,
                                                            m_ctrlDataValidListMapping
                                                        };

            // Rate and Mapping get the base class's default state handling rather than a custom
            // evaluator.
            base.StateControlHelper.RegisterDataStateCtrlWithDefaultStateHandling(mappingCtrlAttributes);
            #endregion

            #region HoPosition Handling

            // Wraps HoPosition; it is the only field in the high-order controller.
            CtrlData<TFSonetSdhHoPositionContainer> hoPosition = new CtrlData<TFSonetSdhHoPositionContainer>(SonetSdhSetup.HoPosition);

            // A position-specific setter built with a comparer from the factory; unlike the
            // blueprint setters it takes no node type or default value.
            m_dbDataHoPositionSetter = new DbDataSonetSdhHoPositionSetter(
                this,
                hoPosition,
                m_testFeatureFactory.CreateSonetSdhHoPositionComparer(),
                m_testFeatureFactory.TestFeatureId,
                base.ObjectData.Attributes.ID,
                workContext);

            List<ICtrlDataState> hoCtrlAttributes = new List<ICtrlDataState>
                                                        {
                                                            hoPosition
                                                        };

            // Unlike the low-order controller, this one is not tied to the Lo value; its evaluator
            // is AlwaysSupportedEvaluator.
            m_hoStateController = new StateOperation(hoCtrlAttributes, new AlwaysSupportedEvaluator());

            base.StateControlHelper.RegisterDataStateCtrl(m_hoStateController);
            #endregion


            #region LoPosition Handling

            // Wraps LoPosition; it is registered below together with a fresh wrapper for the Lo
            // field, so both share one controller.
            CtrlData<TFSonetSdhLoPositionContainer> loPosition = new CtrlData<TFSonetSdhLoPositionContainer>(SonetSdhSetup.LoPosition);

            // Built like the high-order setter but with the low-order comparer.
            m_dbDataLoPositionSetter = new DbDataSonetSdhLoPositionSetter(
                               this,
                               loPosition,
                               m_testFeatureFactory.CreateSonetSdhLoPositionComparer(),
                               m_testFeatureFactory.TestFeatureId,
                               base.ObjectData.Attributes.ID,
                               workContext);


            // The Lo field wrapper is created inline and not kept, since Lo is written directly in
            // LocalMappingRepercussion rather than through a setter.
            IList<ICtrlDataState> loCtrlAttributes = new List<ICtrlDataState> 
                                                        { 
                                                            new CtrlData<LoType>(SonetSdhSetup.Lo), 
                                                            loPosition
                                                        };

            // Passing this lets the evaluator read the current Lo value at each re-evaluation
            // instead of a value captured now.
            m_loStateController = new StateOperation(loCtrlAttributes, new LoStateEvaluator(this));

            base.StateControlHelper.RegisterDataStateCtrl(m_loStateController);
            #endregion

            // Ho is never edited directly; its value is derived from Mapping in
            // LocalMappingRepercussion, so it is marked read-only.
            SonetSdhSetup.Ho.State = DataState.Readonly;
        }

        /// <summary>
        /// Reads straight from the object; writes compute default positions and pass them, with the
        /// value, to the mapping setter.
        /// </summary>
        public SonetSdhMapping Mapping
        {
            get
            {
                return SonetSdhSetup.Mapping.Value;
            }
            set
            {
                // Each of the three lookups throws KeyNotFoundException if value is not in its
                // table. The three tables list the same set of mappings, so a value missing from
                // one is missing from all.
                IList<ITestCanvasNodeId> nodeIdMapping = MappingToNodesDictionary[value];

                HoType ho = MappingToHoDictionary[value];
                LoType lo = MappingToLoDictionary[value];

                // Starts empty, so Mapping None passes an empty position map along with the value.
                IDictionary<ITestCanvasNodeId, IInfo> configuredPosition = new Dictionary<ITestCanvasNodeId, IInfo>();

                // The default high-order position is derived from the current Rate and the
                // high-order type. Rate must already hold its new value, which is why DoApplyTest
                // and DoAutoComplete set Rate first.
                if (ho != HoType.None)
                {
                    ITFSonetSdhHoPositionUtil container = new TFSonetSdhHoPositionUtil(Rate, ho);
                    IInfo info = new TFSonetSdhHoPositionInfo(container.PositionContainer);
                    // Index 0 is the high-order node in MappingToNodesDictionary; each mapping
                    // with a non-None Ho has at least one node, so the index is in range.
                    configuredPosition.Add(nodeIdMapping[0], info);
                }

                // Each mapping whose Lo is not None also has a non-None Ho and a two-node list, so
                // index 1 exists. For example, Au4Tu3 yields positions for the Au4 node and the
                // Tu3 node.
                if (lo != LoType.None)
                {
                    // The low-order default depends on the carrying high-order type and the
                    // low-order type, not on Rate.
                    ITFSonetSdhLoPositionUtil container = new TFSonetSdhLoPositionUtil(ho, lo);
                    IInfo info = new TFSonetSdhLoPositionInfo(container.PositionContainer);
                    configuredPosition.Add(nodeIdMapping[1], info);
                }

                // The value and default positions go to the setter together;
                // SynchronizeHoLoPositions reads positions from this same setter's
                // ConfiguredPositions.
                m_dbDataBluePrintMappingSetter.SetNewValue(value, configuredPosition);
            }
        }

        /// <summary>
        /// Reads the object directly; writes pass through the setter built with the factory's
        /// high-order comparer.
        /// </summary>
        public TFSonetSdhHoPositionContainer HoPosition
        {
            get
            {
                return SonetSdhSetup.HoPosition.Value;
            }
            set
            {
                m_dbDataHoPositionSetter.SetNewValue(value);
            }
        }

        /// <summary>
        /// Reads the object directly; writes pass through the setter built with the factory's
        /// low-order comparer.
        /// </summary>
        public TFSonetSdhLoPositionContainer LoPosition
        {
            get
            {
                return SonetSdhSetup.LoPosition.Value;
            }
            set
            {
                m_dbDataLoPositionSetter.SetNewValue(value);
            }
        }



        /// <summary>
        /// Copies setup from another control of this type; the cast throws InvalidCastException if
        /// it is handed a different CtrlTestFeatureSetup subclass.
        /// </summary>
        protected override void DoApplyTest(CtrlTestFeatureSetup testFeatureSetupToApply)
        {
            DbSonetSdhSetupCtrl setupToApply = (DbSonetSdhSetupCtrl)testFeatureSetupToApply;

            // Rate goes first because the Mapping setter computes default high-order positions
            // from Rate. Mapping then resets positions to defaults, so explicit positions can only
            // be copied after it.
            Rate = setupToApply.Rate;
            Mapping = setupToApply.Mapping;

            // Reads this control's values, now equal to the source's; positions are copied only
            // when both rate and mapping are set.
            if ((Rate != RateType.None) && (Mapping != SonetSdhMapping.None))
            {
                // Overrides the default high-order position computed by the Mapping setter.
                HoPosition = setupToApply.HoPosition;

                // LoPosition is copied only when the source's Lo state is neither Unavailable nor
                // Unsupported. This avoids copying a position that has no low-order path behind
                // it.
                if (setupToApply.SonetSdhSetup.Lo.State != DataState.Unavailable && setupToApply.SonetSdhSetup.Lo.State != DataState.Unsupported)
                {
                    // Overrides the default low-order position in the same way.
                    LoPosition = setupToApply.LoPosition;
                }
            }
        }

        /// <summary>
        /// Fills the mapping's valid list from every node set the canvas allows for this feature,
        /// then selects the first set's rate and mapping. For example, valid sets [rate, Au4] and
        /// [rate, Au4, Tu12] give the list {Au4, Au4Tu12} and select Au4 with that set's rate.
        /// </summary>
        protected override void DoAutoComplete(IPossibilityArray possibilityArray)
        {
            // One list of node ids per allowed configuration of this feature.
            IList<IList<ITestCanvasNodeId>> validSets = possibilityArray.GetValidSetOfValueForCategory(m_testFeatureFactory.TestFeatureId);

            RateType rate = RateType.None;
            // Starts at the enum's default value; that value is used only when there are no valid
            // sets.
            SonetSdhMapping mapping = new SonetSdhMapping();
            HoType ho;
            LoType lo;

            IList<SonetSdhMapping> availableMappingList = new List<SonetSdhMapping>();
            // Each set is decoded on its own; the rate, ho and lo left by this loop are
            // overwritten below.
            foreach (IList<ITestCanvasNodeId> validSet in validSets)
            {
                GetConfigFromNodeList(validSet, out rate, out mapping, out ho, out lo);
                // Duplicates are kept: two sets decoding to the same mapping add it twice.
                availableMappingList.Add(mapping);
            }

            // Re-decodes the first set, so rate and mapping reflect it rather than the last set
            // left by the loop.
            if (validSets.Count != 0)
            {
                GetConfigFromNodeList(validSets[0], out rate, out mapping, out ho, out lo);
            }
            else
            {
                // With no valid sets the list would otherwise be empty; it gets the default
                // mapping, and Rate is set to None below.
                availableMappingList.Add(mapping);
            }

            // Replaces the offered mappings before Mapping is set, so the chosen value is among
            // them.
            m_ctrlDataValidListMapping.AvailableList = availableMappingList;

            // Rate before Mapping, for the same reason as in DoApplyTest.
            Rate = rate;
            Mapping = mapping;
        }

        /// <summary>
        /// Packs the two types into one key, with Ho in the upper 16 bits and Lo in the lower ones.
        /// For example, Ho value 2 and Lo value 3 give 2 × 65536 + 3 = 131075. Keys stay distinct
        /// while every Lo value is below 65536.
        /// </summary>
        private static uint BuildHoLoKey(HoType ho, LoType lo)
        {
            return (((uint)ho) << 16) + ((uint)lo);
        }

        /// <summary>
        /// Applies a stored object looked up by this control's object id; a map without that id
        /// throws KeyNotFoundException, and an entry of another type throws InvalidCastException.
        /// </summary>
        public override void UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply)
        {
            DbSonetSdhSetup sonetSdh = (DbSonetSdhSetup)mapOfValueToApply[base.ObjectData.Attributes.ID];

            // Setting Mapping resets positions to defaults built from this control's current Rate,
            // and the stored positions are applied over them. Rate itself is not read from the
            // stored object.
            Mapping = sonetSdh.Mapping.Value;

            // Tests the stored object's Ho field, not the value derived from the new mapping.
            if (sonetSdh.Ho.Value != HoType.None)
            {
                // The position is rebuilt through the utility from the stored value instead of
                // being assigned directly.
                ITFSonetSdhHoPositionUtil container = new TFSonetSdhHoPositionUtil(sonetSdh.HoPosition.Value);
                HoPosition = container.PositionContainer;
            }

            // Tests the stored object's Lo field, mirroring the high-order check.
            if (sonetSdh.Lo.Value != LoType.None)
            {
                ITFSonetSdhLoPositionUtil container = new TFSonetSdhLoPositionUtil(sonetSdh.LoPosition.Value);
                LoPosition = container.PositionContainer;
            }
        }

        /// <summary>
        /// Callback of the mapping setter. Order matters: positions are synchronized, Ho and Lo are
        /// derived from the new Mapping, and only then are the state controllers re-evaluated, so
        /// LoStateEvaluator sees the new Lo value.
        /// </summary>
        private void LocalMappingRepercussion()
        {
            // Copies the positions held by the mapping setter into the object before the Ho and Lo
            // values change.
            SynchronizeHoLoPositions();

            // Ho is marked read-only in the constructor, and this is the only place in the class
            // that writes it.
            SonetSdhSetup.Ho.Value = MappingToHoDictionary[Mapping];

            SonetSdhSetup.Lo.Value = MappingToLoDictionary[Mapping];

            // The low-order controller goes first, driven by the Lo value just written; the
            // high-order controller follows.
            m_loStateController.ReevaluateState();
            m_hoStateController.ReevaluateState();
        }

        /// <summary>
        /// Walks the mapping setter's configured positions and writes the matching position field
        /// by the kind of each node id. Other kinds of node, such as a rate node, are skipped. When
        /// the map is empty, neither field changes, so Mapping None leaves the previous positions
        /// in place.
        /// </summary>
        private void SynchronizeHoLoPositions()
        {
            IDictionary<ITestCanvasNodeId, IInfo> configuredPositions = m_dbDataBluePrintMappingSetter.ConfiguredPositions;

            foreach (KeyValuePair<ITestCanvasNodeId, IInfo> positionEntry in configuredPositions)
            {
                if (positionEntry.Key as SonetSdhHopTestCanvasNodeId != null)
                {
                    // The info is cast to the high-order info type; an info of another type on a
                    // high-order node throws InvalidCastException.
                    SonetSdhSetup.HoPosition.Value = (TFSonetSdhHoPositionContainer)((TFSonetSdhHoPositionInfo)positionEntry.Value).SonetSdhHoPositionContainer;
                }

                if (positionEntry.Key as SonetSdhLopTestCanvasNodeId != null)
                {
                    // Same cast pattern for the low-order node and its info.
                    SonetSdhSetup.LoPosition.Value = (TFSonetSdhLoPositionContainer)((TFSonetSdhLoPositionInfo)positionEntry.Value).SonetSdhLoPositionContainer;
                }
            }
        }

        /// <summary>
        /// Only this class can set Rate, through DoApplyTest and DoAutoComplete; writes register
        /// the rate's canvas node with no position info.
        /// </summary>
        public RateType Rate
        {
            get
            {
                return SonetSdhSetup.Rate.Value;
            }
            private set
            {
                // A single entry keyed by the factory's rate node id; the null value means no
                // position accompanies the rate.
                Dictionary<ITestCanvasNodeId, IInfo> configuredPosition = new Dictionary<ITestCanvasNodeId, IInfo>
                                                                               {
                                                                                   {m_testFeatureFactory.RateNodeId(value), null}
                                                                               };

                m_dbDataBluePrintRateSetter.SetNewValue(value, configuredPosition);
            }
        }

        /// <summary>
        /// Decodes a canvas node set into a configuration. For each node kind only the first
        /// matching node counts, and later ones are ignored. Kinds that are absent stay None, so a
        /// set with only a rate node yields mapping None. The resulting (Ho, Lo) pair must appear
        /// in HoLoToMappingDictionary, or the lookup throws KeyNotFoundException.
        /// </summary>
        private static void GetConfigFromNodeList(IEnumerable<ITestCanvasNodeId> nodeIds,
                                                  out RateType rate,
                                                  out SonetSdhMapping mapping,
                                                  out HoType ho,
                                                  out LoType lo)
        {
            RateType tmpRate = RateType.None;
            HoType tmpHo = HoType.None;
            LoType tmpLo = LoType.None;

            SonetSdhRateTestCanvasNodeId rateNodeId = null;
            SonetSdhHopTestCanvasNodeId hopNodeId = null;
            SonetSdhLopTestCanvasNodeId lopNodeId = null;

            // Each node is tested against all three kinds, so one pass finds all three whatever
            // their order.
            foreach (ITestCanvasNodeId nodeId in nodeIds)
            {
                if (rateNodeId == null)
                {
                    rateNodeId = nodeId as SonetSdhRateTestCanvasNodeId;

                    if (rateNodeId != null)
                    {
                        tmpRate = rateNodeId.Rate;
                    }
                }

                if (hopNodeId == null)
                {
                    hopNodeId = nodeId as SonetSdhHopTestCanvasNodeId;

                    if (hopNodeId != null)
                    {
                        tmpHo = hopNodeId.Ho;
                    }
                }

                if (lopNodeId == null)
                {
                    lopNodeId = nodeId as SonetSdhLopTestCanvasNodeId;

                    if (lopNodeId != null)
                    {
                        tmpLo = lopNodeId.Lo;
                    }
                }
            }


            rate = tmpRate;
            // For example, an Au4 node and a Tu12 node give the key BuildHoLoKey(Au4, Tu12) and
            // the mapping Au4Tu12.
            mapping = HoLoToMappingDictionary[BuildHoLoKey(tmpHo, tmpLo)];
            ho = tmpHo;
            lo = tmpLo;
        }

        /// <summary>
        /// The control's object cast to its concrete type; every access to this control's own setup
        /// fields goes through here.
        /// </summary>
        private DbSonetSdhSetup SonetSdhSetup
        {
            get
            {
                return (DbSonetSdhSetup)base.ObjectData.Object;
            }
        }

        /// <summary>
        /// Supplies the support rule for the low-order controller, reading the Lo field from the
        /// owning control at each evaluation.
        /// </summary>
        private class LoStateEvaluator : IStateEvaluator
        {
            private readonly DbSonetSdhSetupCtrl m_dbSonetSdhSetupCtrl;

            public LoStateEvaluator(DbSonetSdhSetupCtrl dbSonetSdhSetupCtrl)
            {
                m_dbSonetSdhSetupCtrl = dbSonetSdhSetupCtrl;
            }

            public bool IsSupported()
            {
                // Supported only while Lo is not None; for example, true for Au4Tu12 and false for
                // Au4.
                return (m_dbSonetSdhSetupCtrl.SonetSdhSetup.Lo.Value != LoType.None);
            }
        }
    }
}
