/*
 * Gives read access to the transmit-side pattern test applications in an ITAPatternContainer: the
 * current Tx application, the lane controller, single lanes and the lane list, each null when the
 * container is null. UpdateTestAppPosition forwards a position to the current Tx application, if
 * any.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using System.Linq;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public class TFPatternBrowserTx : TFPatternBaseBrowser, ITFPatternBrowserTx
    {
        private readonly ITAPatternContainer m_taContainer;

        internal TFPatternBrowserTx(ITAPatternContainer taContainer)
        {
            m_taContainer = taContainer;
        }

        #region ITFPatternBrowserTx Members

        ITAPatternTx ITFPatternBrowserTx.TA
        {
            get
            {
                if (m_taContainer == null)
                {
                    return null;
                }

                ITAPatternTx taPattern = null;

                if (m_taContainer.PatternTxDatacom != null)
                {
                    taPattern = m_taContainer.PatternTxDatacom;
                }

                // With both datacom and telecom present, telecom is returned since it is checked
                // last; with neither the result is null.
                if (m_taContainer.PatternTxTelecom != null)
                {
                    taPattern = m_taContainer.PatternTxTelecom;
                }

                return taPattern;
            }
        }

        ITAPatternLaneControllerTx ITFPatternBrowserTx.PatternLaneController
        {
            get
            {
                if (m_taContainer == null)
                {
                    return null;
                }

                return m_taContainer.PatternLaneControllerTx;
            }
        }

        ITAPatternTx ITFPatternBrowserTx.Lane(int laneNumber)
        {
            if (m_taContainer == null)
            {
                return null;
            }

            return m_taContainer.LaneTx(laneNumber);
        }

        System.Collections.Generic.IList<ITAPatternTx> ITFPatternBrowserTx.Lanes
        {
            get
            {
                if (m_taContainer == null)
                {
                    return null;
                }

                // Builds a fresh list of the lanes cast to ITAPatternTx; adding or removing items
                // does not change the container's lanes.
                return m_taContainer.LanesTx.Cast<ITAPatternTx>().ToList();
            }
        }

        #endregion

        public override void UpdateTestAppPosition(FrameworkTypes.BaseApplication.PositionContainer positionContainer)
        {
            // A null TA means no position update; a non-null TA must also implement
            // ITestApplication or this cast throws.
            Framework.Database.ITestApplication ta = (Framework.Database.ITestApplication)((ITFPatternBrowserTx)this).TA;

            if (ta != null)
            {
                ta.UpdatePosition(positionContainer);
            }
        }
    }
}
