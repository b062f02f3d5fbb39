using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    /// <summary>
    /// The item's lifecycle: the item is resolved from the container, configured, initialized and
    /// connected once a presenter builder is set; destroying undoes these steps in reverse order.
    /// </summary>
    public partial class SharedUIItemBuilder<TSharedUIItem, TSharedUIItemConfiguration>
    {
        /// <summary>
        /// The configuration is applied before Initialize, because the item places itself (grid
        /// cell, side bar bounds) from it when initialized.
        /// </summary>
        void ISharedUIItemBuilderController.CreateItem()
        {
            Guard.ThrowIfParamNotNull(m_sharedUIItem, "m_sharedUIItem");

            m_sharedUIItem = WorkContext.Container().Resolve<TSharedUIItem>(
                ApplicationBuilderHelper.ToArguments(CreateItemArguments()));
            ApplyConfiguration();
            m_sharedUIItem.Initialize();

            m_sharedUIItem.SharedUIItemShowing += OnSharedUIItemShowing;
            m_sharedUIItem.SharedUIItemClosing += OnSharedUIItemClosing;

            m_shouldConnectItem = true;
            ConnectItem();
        }

        /// <summary>
        /// Disconnecting raises the item's closing event, which destroys the presenter before the
        /// item is uninitialized and released.
        /// </summary>
        void ISharedUIItemBuilderController.DestroyItem()
        {
            Guard.ThrowIfParamNull(m_sharedUIItem, "m_sharedUIItem");

            m_shouldConnectItem = false;
            DisconnectItem();

            m_sharedUIItem.SharedUIItemShowing -= OnSharedUIItemShowing;
            m_sharedUIItem.SharedUIItemClosing -= OnSharedUIItemClosing;

            m_sharedUIItem.UnInitialize();
            WorkContext.Container().Release(m_sharedUIItem);
            m_sharedUIItem = null;
        }

        /// <summary>
        /// A new presenter builder replaces the presenter of a live item: the item is disconnected
        /// (destroying the old presenter) and connected again with the new builder.
        /// </summary>
        void ISharedUIItemBuilderConfiguration.SetPresenterBuilder(ISharedUIItemPresenterBuilder presenterBuilder)
        {
            if (ReferenceEquals(m_presenterBuilder, presenterBuilder))
            {
                return;
            }

            if (m_shouldConnectItem)
            {
                DisconnectItem();
            }

            m_presenterBuilder = presenterBuilder;

            if (m_shouldConnectItem)
            {
                ConnectItem();
            }
        }

        private void ApplyConfiguration()
        {
            m_sharedUIItem.ApplyConfiguration(m_itemConfiguration);
        }

        /// <summary>
        /// Connecting raises the item's showing event, which creates the presenter, so the item is
        /// connected only while a presenter builder is set.
        /// </summary>
        private void ConnectItem()
        {
            if (m_presenterBuilder != null && !m_sharedUIItem.IsConnected)
            {
                m_sharedUIItem.Connect();
            }
        }

        private void DisconnectItem()
        {
            if (m_sharedUIItem.IsConnected)
            {
                m_sharedUIItem.Disconnect();
            }
        }
    }
}
