using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Shared UI item for the side bar's tool bar: enables it with the rows, columns, top and
    /// height of its configuration when initialized. Its buttons are the ToolBarItemSharedUIItem
    /// items. The configuration's grid cell size is kept but the side bar service takes none.
    /// </summary>
    public class ToolBarSharedUIItem : SharedUIItem<ToolBarSharedUIItemConfiguration>, IToolBarView
    {
        private readonly ISideBarService m_sideBarService;
        private ToolBarSharedUIItemConfiguration m_configuration = new ToolBarSharedUIItemConfiguration();

        public ToolBarSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
        {
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");
            m_sideBarService = servicesProvider.SideBarService;
        }

        protected override void OnInitialize()
        {
            m_sideBarService.EnableToolBar(m_configuration.RowCount, m_configuration.ColumnCount,
                                           m_configuration.TopPosition, m_configuration.Height);
        }

        protected override void OnApplyConfiguration(ToolBarSharedUIItemConfiguration itemConfiguration)
        {
            Guard.ThrowIfParamNull(itemConfiguration, "itemConfiguration");
            m_configuration = itemConfiguration;
        }
    }
}
