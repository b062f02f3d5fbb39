using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Shared UI item for the side bar's tool bar: enables it with the rows, columns, top and
    /// height of its configuration when initialized. Its buttons are the ToolBarItemSharedUIItem
    /// items, placed in cells of the configuration's grid cell size.
    /// </summary>
    public class ToolBarSharedUIItem : SharedUIItem<ToolBarSharedUIItemConfiguration>, IToolBarView
    {
        private readonly ISideBarService m_sideBarService;
        private readonly ISharedUILayoutServicesProvider m_servicesProvider;
        private ToolBarSharedUIItemConfiguration m_configuration = new ToolBarSharedUIItemConfiguration();

        public ToolBarSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
        {
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");
            m_sideBarService = servicesProvider.SideBarService;
            m_servicesProvider = servicesProvider;
        }

        protected override void OnInitialize()
        {
            m_sideBarService.EnableToolBar(m_configuration.RowCount, m_configuration.ColumnCount,
                                           m_configuration.TopPosition, m_configuration.Height);
            m_servicesProvider.ToolBarLayoutConfigurationService.GridCellSize = m_configuration.GridCellSize;
        }

        protected override void OnApplyConfiguration(ToolBarSharedUIItemConfiguration itemConfiguration)
        {
            Guard.ThrowIfParamNull(itemConfiguration, "itemConfiguration");
            m_configuration = itemConfiguration;
        }
    }
}
