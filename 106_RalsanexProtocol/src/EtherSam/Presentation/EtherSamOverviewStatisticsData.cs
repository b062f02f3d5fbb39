/*
 * Holds one snapshot of SAT test state and decides from it which parts of the overview statistics
 * page are shown. The constructor copies eight values into fields that nothing in the class
 * reassigns later. Compare tells whether two snapshots match field by field. ShowStatisticSubTest2
 * and ShowRemoteVerdict derive visibility from the stored object state, sub-test, enable flags,
 * global status and completion flags.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamOverviewStatisticsData
    {
        private EObjectState m_state;
        public ESatSubTest Subtest
        {
            get { return m_subtest; }
        }
        public EObjectState State
        {
            get { return m_state; }
        }
        private ESatSubTest m_subtest;
        private bool m_subTest1Enable;
        public bool subTest1Enable
        {
            get { return m_subTest1Enable; }
        }
        private bool m_subTest2Enable;
        public bool subTest2Enable
        {
            get { return m_subTest2Enable; }
        }
        private ESatGlobalStatus m_globalStatus;
        private bool m_dts;
        private bool m_singleServiceTestCompletionStatus;
        private bool m_multiServiceTestCompletionStatus;
        public EtherSamOverviewStatisticsData(EObjectState state, ESatSubTest subtest, bool subTest1Enable, bool subTest2Enable
                                            ,ESatGlobalStatus globalStatus, bool dts, bool singleServiceTestCompletionStatus, bool multiServiceTestCompletionStatus)
        {
            m_state = state;
            m_subtest = subtest;
            m_subTest1Enable = subTest1Enable;
            m_subTest2Enable = subTest2Enable;
            m_globalStatus = globalStatus;
            m_dts = dts;
            m_singleServiceTestCompletionStatus = singleServiceTestCompletionStatus;
            m_multiServiceTestCompletionStatus = multiServiceTestCompletionStatus;
        }

        /// <summary>
        /// True for any of the seven aborted global statuses, whatever the cause of the abort.
        /// </summary>
        private bool IsGlobalStatusAborted()
        {
            return (m_globalStatus == ESatGlobalStatus.SatGlobalStatusAbortedMacResolution) ||
                (m_globalStatus == ESatGlobalStatus.SatGlobalStatusAbortedLinkDown) ||
                (m_globalStatus == ESatGlobalStatus.SatGlobalStatusAbortedLossOfSignal) ||
                (m_globalStatus == ESatGlobalStatus.SatGlobalStatusAbortedStartIterationExpired) ||
                (m_globalStatus == ESatGlobalStatus.SatGlobalStatusAbortedConnectionLoss) ||
                (m_globalStatus == ESatGlobalStatus.SatGlobalStatusAbortedBecauseOfSynchronizationError) ||
                (m_globalStatus == ESatGlobalStatus.SatGlobalStatusAbortedUserStopped);
        }

        private bool IsGlobalStatusCompleted()
        {
            return (m_globalStatus == ESatGlobalStatus.SatGlobalStatusCompleted);
        }

        /// <summary>
        /// Multi-service results count as available once the test reports a multi-service
        /// performance outcome, has aborted or has completed; any other status gives false.
        /// </summary>
        private bool IsGlobalStatusMultiServiceEnable()
        {
            return (m_globalStatus == ESatGlobalStatus.SatGlobalStatusMultiServicePerfExceeded) ||
                   (m_globalStatus == ESatGlobalStatus.SatGlobalStatusMultiServicePerfNotAccepted) ||
                   (m_globalStatus == ESatGlobalStatus.SatGlobalStatusMultiServicePerfNotReached) ||
                   IsGlobalStatusAborted() ||
                   IsGlobalStatusCompleted();
        }

        /// <summary>
        /// Returns true only when all eight fields match and false for a null argument, so false
        /// marks a changed or missing snapshot.
        /// </summary>
        public bool Compare(EtherSamOverviewStatisticsData compare)
        {
            if (compare == null)
            {
                return false;
            }
            // m_dts is compared, so a snapshot differing only in that flag counts as different and
            // ShowRemoteVerdict follows it.
            bool returnValue = ((compare.m_state == m_state) &&
                (compare.m_subtest == m_subtest) &&
                (compare.m_subTest1Enable == m_subTest1Enable) &&
                (compare.m_subTest2Enable == m_subTest2Enable) &&
                (compare.m_globalStatus == m_globalStatus) &&
                (compare.m_dts == m_dts) &&
                (compare.m_singleServiceTestCompletionStatus == m_singleServiceTestCompletionStatus) &&
                (compare.m_multiServiceTestCompletionStatus == m_multiServiceTestCompletionStatus)
                );

            return returnValue;
        }

        /// <summary>
        /// Condition to appear sub-test 2 result
        /// </summary>
        /// <returns></returns>
        public bool ShowStatisticSubTest2()
        {
            bool returnValue = false;
            // Sub-test 2 can be shown only in the pending, editable and read-only states; any
            // other state returns false.
            if((m_state == EObjectState.ObjectStatePending) ||
                (m_state == EObjectState.ObjectStateEditable) ||
                (m_state == EObjectState.ObjectStateReadOnly))
            {
                // In the read-only state the sub-test 2 enable flag alone decides, whatever the
                // sub-test or global status.
                if(m_state == EObjectState.ObjectStateReadOnly)
                {
                    returnValue = m_subTest2Enable;
                }
                else if (m_subtest == ESatSubTest.SatSubTestMultiService)
                {
                    // While the multi-service sub-test runs, results appear only once the global
                    // status qualifies, e.g. Editable with SatGlobalStatusCompleted gives true,
                    // while a status outside that set leaves false.
                    if (IsGlobalStatusMultiServiceEnable())
                    {
                        returnValue = true;
                    }
                }
                else if(m_subtest == ESatSubTest.SatSubTestNone)
                {
                    returnValue = false;
                }
                else if (m_subtest == ESatSubTest.SatSubTestSingleService)
                {
                    // During the single-service sub-test, sub-test 2 must be enabled; if sub-test
                    // 1 is enabled too, the results wait for single-service completion (Editable,
                    // both flags true, completion false gives false), and with sub-test 1 disabled
                    // they show at once.
                    if (m_subTest2Enable)
                    {
                        if (m_subTest1Enable)
                        {
                            returnValue = m_singleServiceTestCompletionStatus;
                        }
                        else
                        {
                            returnValue = true;
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// True when the dts flag is set and the test has not completed, e.g. dts true with
        /// SatGlobalStatusAbortedLinkDown gives true, while dts true with SatGlobalStatusCompleted
        /// gives false.
        /// </summary>
        public bool ShowRemoteVerdict()
        {
            return (m_dts) && (m_globalStatus != ESatGlobalStatus.SatGlobalStatusCompleted);
        }
    }
}
