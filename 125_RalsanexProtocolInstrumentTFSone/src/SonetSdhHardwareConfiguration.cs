/*
 * Turns a blueprint element's canvas node ID into a test manager node ID and up to five timeslot
 * numbers. The constructor fills three tables mapping rate, HO and LO types to integer node
 * numbers. FillTmInfo picks a table by the node ID's concrete type and converts the number with
 * TestSetupUtility.CreateComNodeId, then copies the nonzero position values into First through
 * Fifth, filling unused slots with -1. DoConfigureHwObject does no work.
 */
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class SonetSdhHardwareConfiguration : 
        ITestFeatureHardwareConfiguration
    {
        /// <summary>
        /// Needed only to convert table node numbers into COM node IDs.
        /// </summary>
        private readonly IWorkContext m_workContext;
        /// <summary>
        /// Keys must match the factory's RateList; every stored value is positive, which the final
        /// check in FillTmInfo relies on.
        /// </summary>
        readonly Dictionary<RateType, int> m_rateNodeIdMap;
        readonly Dictionary<HoType, int> m_hopNodeIdMap;
        readonly Dictionary<LoType, int> m_lopNodeIdMap;

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="workContext">WorkContext</param>
        public SonetSdhHardwareConfiguration(IWorkContext workContext)
        {
            // Each instance builds its own tables. Dictionary.Add throws on a duplicate key, so
            // each type may appear only once per table.
            m_workContext = workContext;
            m_rateNodeIdMap = new Dictionary<RateType, int>();
            m_hopNodeIdMap = new Dictionary<HoType, int>();
            m_lopNodeIdMap = new Dictionary<LoType, int>();

            #region RATE
            // Rate OC3
            m_rateNodeIdMap.Add(RateType.Oc3, 32);
            // Rate OC9
            m_rateNodeIdMap.Add(RateType.Sts1e, 31);
            // Rate OC12
            m_rateNodeIdMap.Add(RateType.Oc12, 30);
            // Rate OC18
            m_rateNodeIdMap.Add(RateType.Sts3e, 71);
            // Rate OC24
            m_rateNodeIdMap.Add(RateType.Stm256, 94);
            // Rate OC48
            m_rateNodeIdMap.Add(RateType.Oc48, 9);
            // Rate OC192
            m_rateNodeIdMap.Add(RateType.Oc192, 8);
            // Rate OC256
            m_rateNodeIdMap.Add(RateType.Oc768, 7);
            // Rate STM1e
            m_rateNodeIdMap.Add(RateType.Stm1e, 72);
            // Rate STM3e
            m_rateNodeIdMap.Add(RateType.Stm0e, 96);
            // Rate STM1
            m_rateNodeIdMap.Add(RateType.Stm1, 56);
            // Rate STM4
            m_rateNodeIdMap.Add(RateType.Stm4, 57);
            // Rate STM16
            m_rateNodeIdMap.Add(RateType.Stm16, 54);
            // Rate STM64
            m_rateNodeIdMap.Add(RateType.Stm64, 55);

            #endregion

            #region HOP

            // Hop AU3
            m_hopNodeIdMap.Add(HoType.Au3, 40);
            // Hop AU4
            m_hopNodeIdMap.Add(HoType.Au4, 39);
            // Hop AU4-4c
            m_hopNodeIdMap.Add(HoType.Au44c, 36);
            // Hop AU4-16c
            m_hopNodeIdMap.Add(HoType.Au416c, 34);
            // Hop AU4-64c
            m_hopNodeIdMap.Add(HoType.Au464c, 74);
            // Hop AU3-3v3
            m_hopNodeIdMap.Add(HoType.Sts1, 95);
            // Hop AU3-7v3
            m_hopNodeIdMap.Add(HoType.Sts3c, 17);
            // Hop AU3-21v3
            m_hopNodeIdMap.Add(HoType.Sts12c, 16);
            // Hop AU3-24v3
            m_hopNodeIdMap.Add(HoType.Sts48c, 13);
            // Hop AU3-28v3
            m_hopNodeIdMap.Add(HoType.Sts192c, 11);
            // Hop AU3-84v3
            m_hopNodeIdMap.Add(HoType.Sts768c, 76);
            // Hop AU4-256c
            m_hopNodeIdMap.Add(HoType.Au4256c, 97);

            #endregion

            #region LOP

            // Lop VC12
            m_lopNodeIdMap.Add(LoType.Tu12, 43);
            // Lop VC12-2v
            m_lopNodeIdMap.Add(LoType.Vt15, 42);
            // Lop VC12-3v
            m_lopNodeIdMap.Add(LoType.Vt2, 41);
            // Lop VC12-4v
            m_lopNodeIdMap.Add(LoType.Vt6, 23);
            // Lop VC3
            m_lopNodeIdMap.Add(LoType.Tu3, 22);
            // Lop VC3-2V
            m_lopNodeIdMap.Add(LoType.Tu11, 21);
            // Lop VC3-3V
            m_lopNodeIdMap.Add(LoType.Tu2, 20);

            #endregion
        }
        #region ITestFeatureHardwareConfiguration

        /// <summary>
        /// Empty body; all of this class's output comes from FillTmInfo.
        /// </summary>
        void ITestFeatureHardwareConfiguration.DoConfigureHwObject()
        {

        }

        /// <summary>
        /// @see ITestFeatureHardwareConfiguration.FillTmInfo
        /// </summary>
        void ITestFeatureHardwareConfiguration.FillTmInfo(ITestBluePrintElement bluePrintElement, TestManagerComponentInfo testManagerComponentInfo)
        {
            // Stays 0 unless a table lookup succeeds, and 0 selects the branch at the end that
            // clears TestManagerNodeID.
            int nodeid = 0;
            List<uint> timeslots = new List<uint>();

            // The HO type is tested first, then LO, then rate. The first type that matches decides
            // the table, and a node ID of any other type falls through with nodeid 0.
            SonetSdhHopTestCanvasNodeId nodeIdHop = bluePrintElement.NodeId as SonetSdhHopTestCanvasNodeId;
            if (nodeIdHop != null)
            {
                // An HO type missing from the table is reported through Guard.Throw with an
                // IndexOutOfRangeException.
                if (!m_hopNodeIdMap.TryGetValue(nodeIdHop.Ho, out nodeid))
                {
                    Guard.Throw(new System.IndexOutOfRangeException("Invalid HOP"));
                }

                // The element's Info must be HO position info for an HO node; any other type makes
                // this cast throw InvalidCastException.
                TFSonetSdhHoPositionInfo info = (TFSonetSdhHoPositionInfo)bluePrintElement.Info;
                testManagerComponentInfo.TestManagerNodeID = TestSetupUtility.CreateComNodeId(nodeid, m_workContext);
                // Values are collected from E down to A, and zeros are skipped as unused levels.
                // For example, E=0, D=0, C=3, B=2, A=1 gives [3,2,1], which becomes First=3,
                // Second=2, Third=1, Fourth=-1, Fifth=-1.
                if (info.SonetSdhHoPositionContainer.EValue.Value != 0)
                {
                    timeslots.Add(info.SonetSdhHoPositionContainer.EValue.Value);
                }
                if (info.SonetSdhHoPositionContainer.DValue.Value != 0)
                {
                    timeslots.Add(info.SonetSdhHoPositionContainer.DValue.Value);
                }
                if (info.SonetSdhHoPositionContainer.CValue.Value != 0)
                {
                    timeslots.Add(info.SonetSdhHoPositionContainer.CValue.Value);
                }
                if (info.SonetSdhHoPositionContainer.BValue.Value != 0)
                {
                    timeslots.Add(info.SonetSdhHoPositionContainer.BValue.Value);
                }
                if (info.SonetSdhHoPositionContainer.AValue.Value != 0)
                {
                    timeslots.Add(info.SonetSdhHoPositionContainer.AValue.Value);
                }
            }
            else
            {
                SonetSdhLopTestCanvasNodeId nodeIdLop = bluePrintElement.NodeId as SonetSdhLopTestCanvasNodeId;
                if (nodeIdLop != null)
                {
                    if (!m_lopNodeIdMap.TryGetValue(nodeIdLop.Lo, out nodeid))
                    {
                        Guard.Throw(new System.IndexOutOfRangeException("Invalid LOP"));
                    }

                    // Info must be LO position info here, or the cast throws.
                    TFSonetSdhLoPositionInfo info = (TFSonetSdhLoPositionInfo)bluePrintElement.Info;
                    testManagerComponentInfo.TestManagerNodeID = TestSetupUtility.CreateComNodeId(nodeid, m_workContext);
                    // The LO order is K, then L, then M, so at most three timeslots are filled and
                    // Fourth and Fifth end as -1.
                    if (info.SonetSdhLoPositionContainer.KValue.Value != 0)
                    {
                        timeslots.Add(info.SonetSdhLoPositionContainer.KValue.Value);
                    }
                    if (info.SonetSdhLoPositionContainer.LValue.Value != 0)
                    {
                        timeslots.Add(info.SonetSdhLoPositionContainer.LValue.Value);
                    }
                    if (info.SonetSdhLoPositionContainer.MValue.Value != 0)
                    {
                        timeslots.Add(info.SonetSdhLoPositionContainer.MValue.Value);
                    }
                }
                else
                {
                    SonetSdhRateTestCanvasNodeId nodeIdRate = bluePrintElement.NodeId as SonetSdhRateTestCanvasNodeId;
                    if (null != nodeIdRate)
                    {
                        if (!m_rateNodeIdMap.TryGetValue(nodeIdRate.Rate, out nodeid))
                        {
                            Guard.Throw(new System.IndexOutOfRangeException("Invalid Rate"));
                        }

                        // A rate node adds no timeslots, so it always ends with the default
                        // First=1 and -1 in every other slot.
                        testManagerComponentInfo.TestManagerNodeID = TestSetupUtility.CreateComNodeId(nodeid, m_workContext);
                    }
                }
            }

            // A positive nodeid means a table lookup succeeded.
            if (0 < nodeid)
            {
                if (0 == timeslots.Count)
                {
                    // Used when every position value was zero or the node is a rate node.
                    timeslots.Add(1);        // default physical timeslot number
                }

                testManagerComponentInfo.First = (int)timeslots[0];

                if (timeslots.Count > 1)
                {
                    testManagerComponentInfo.Second = (int)timeslots[1];
                }
                else
                {
                    // -1 marks a slot with no timeslot; the same rule applies to Third through
                    // Fifth.
                    testManagerComponentInfo.Second = -1;
                }
                if (timeslots.Count > 2)
                {
                    testManagerComponentInfo.Third = (int)timeslots[2];
                }
                else
                {
                    testManagerComponentInfo.Third = -1;
                }
                if (timeslots.Count > 3)
                {
                    testManagerComponentInfo.Fourth = (int)timeslots[3];
                }
                else
                {
                    testManagerComponentInfo.Fourth = -1;
                }
                if (timeslots.Count > 4)
                {
                    testManagerComponentInfo.Fifth = (int)timeslots[4];
                }
                else
                {
                    testManagerComponentInfo.Fifth = -1;
                }
            }
            else
            {
                // When no node type matched, only the node ID is cleared; First through Fifth keep
                // whatever values they had before.
                testManagerComponentInfo.TestManagerNodeID = null;
            }
        }
        #endregion
    }
}
