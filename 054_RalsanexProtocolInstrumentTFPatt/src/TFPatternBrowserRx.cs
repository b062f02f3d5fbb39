/*
 * Gives read access to the receive-side pattern test applications held in an ITAPatternContainer,
 * for the Main or the Auxiliary receiver chosen at construction. The TA and Sdt properties pick
 * the main or auxiliary application by that choice. The lane controller and lane accessors read
 * the container directly. UpdateTestAppPosition forwards a position to whatever TA returns. Most
 * accessors return null when the container is null.
 */
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using System.Linq;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public class TFPatternBrowserRx : TFPatternBaseBrowser, ITFPatternBrowserRx
    {
        private readonly ITAPatternContainer m_taContainer;
        /// <summary>
        /// Fixed at construction; Main selects the telecom or datacom receiver and SdtMain, any
        /// other value the auxiliary ones.
        /// </summary>
        private readonly RxApplicationType m_rxApplicationType;

        internal TFPatternBrowserRx(ITAPatternContainer taContainer, RxApplicationType rxApplicationType)
        {
            m_taContainer = taContainer;
            m_rxApplicationType = rxApplicationType;
        }

        #region ITFPatternBrowserRx Members

        ITAPatternRx ITFPatternBrowserRx.TA
        {
            get
            {
                if (m_rxApplicationType == RxApplicationType.Main)
                {
                    if (m_taContainer == null)
                    {
                        return null;
                    }

                    ITAPatternRx taPattern = null;

                    if (m_taContainer.PatternRxDatacom != null)
                    {
                        taPattern = m_taContainer.PatternRxDatacom;
                    }

                    // With both datacom and telecom present, telecom is returned because it is
                    // checked second and overwrites; with neither the result is null.
                    if (m_taContainer.PatternRxTelecom != null)
                    {
                        taPattern = m_taContainer.PatternRxTelecom;
                    }

                    return taPattern;
                }
                else
                {
                    if (m_taContainer == null)
                    {
                        return null;
                    }

                    return m_taContainer.PatternAuxiliaryRx;
                }
            }
        }

        /// <summary>
        /// Returns the container's RTD application for Main and Auxiliary alike.
        /// </summary>
        ITARtd ITFPatternBrowserRx.Rtd
        {
            get { return m_taContainer.Rtd; }
        }

        ITASdt ITFPatternBrowserRx.Sdt
        {
            get
            {
                if (m_rxApplicationType == RxApplicationType.Main)
                {
                    if (m_taContainer == null)
                    {
                        return null;
                    }

                    return m_taContainer.SdtMain;
                }
                else
                {
                    if (m_taContainer == null)
                    {
                        return null;
                    }

                    return m_taContainer.SdtAuxiliary;
                }
            }
        }

        ITAPatternLaneControllerRx ITFPatternBrowserRx.PatternLaneController
        {
            get
            {
                if (m_taContainer == null)
                {
                    return null;
                }

                return m_taContainer.PatternLaneControllerRx;
            }
        }

        /// <summary>
        /// The lane number goes to the container as given; no range check is done here.
        /// </summary>
        ITAPatternRx ITFPatternBrowserRx.Lane(int laneNumber)
        {
            if (m_taContainer == null)
            {
                return null;
            }

            return m_taContainer.LaneRx(laneNumber);
        }

        System.Collections.Generic.IList<ITAPatternRx> ITFPatternBrowserRx.Lanes
        {
            get
            {
                if (m_taContainer == null)
                {
                    return null;
                }

                // Casts each lane to ITAPatternRx and copies the result into a new list, so adding
                // or removing items does not change the container; an element that is not
                // ITAPatternRx makes ToList throw InvalidCastException.
                return m_taContainer.LanesRx.Cast<ITAPatternRx>().ToList();
            }
        }

        #endregion

        public override void UpdateTestAppPosition(FrameworkTypes.BaseApplication.PositionContainer positionContainer)
        {
            // A null TA skips the update; a non-null TA that does not implement ITestApplication
            // makes this cast throw InvalidCastException.
            Framework.Database.ITestApplication ta = (Framework.Database.ITestApplication)((ITFPatternBrowserRx)this).TA;

            if (ta != null)
            {
                ta.UpdatePosition(positionContainer);
            }
        }
    }
}
