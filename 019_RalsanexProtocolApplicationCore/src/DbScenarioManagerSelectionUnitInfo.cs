/*
 * Extends a selection unit record with three scenario-manager fields: an image, a test application
 * category and a priority index. Each is a DbData cell created in the constructor. The public
 * properties hand out the concrete cells, and the explicit interface members return the same
 * instances typed as IDbData.
 */
#region

using System.Drawing;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    [System.Serializable]
    public class DbScenarioManagerSelectionUnitInfo : DbSelectionUnitInfo, IDbScenarioManagerSelectionUnitInfo
    {
        #region Protected members

        /// <summary>
        /// The cell holds a reference to a System.Drawing image; this class does not dispose it.
        /// </summary>
        private DbData<Image> m_image;
        private DbData<string> m_testApplicationCategory;
        private DbData<int> m_priorityIndex;
        #endregion

        #region c'tor

        public DbScenarioManagerSelectionUnitInfo()
        {
            m_image = new DbData<Image>();
            m_testApplicationCategory = new DbData<string>();
            m_priorityIndex = new DbData<int>();
        }
        #endregion

        #region Properties

        public DbData<Image> Image { get { return m_image; } }
        public DbData<string> TestApplicationCategory { get { return m_testApplicationCategory; } }
        /// <summary>
        /// No range or ordering rule is applied to the priority index here.
        /// </summary>
        public DbData<int> PriorityIndex { get { return m_priorityIndex; } }
        #endregion

        #region "IDbScenarioManagerSelectionUnitInfo" Members

        IDbData<Image> IDbScenarioManagerSelectionUnitInfo.Image { get { return m_image; } }

        IDbData<string> IDbScenarioManagerSelectionUnitInfo.TestApplicationCategory { get { return m_testApplicationCategory; }}

        IDbData<int> IDbScenarioManagerSelectionUnitInfo.PriorityIndex { get { return m_priorityIndex; } }

        #endregion
    }
}
