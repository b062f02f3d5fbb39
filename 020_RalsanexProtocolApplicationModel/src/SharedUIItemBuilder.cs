/*
 * Holds a shared UI item, its configuration and a presenter builder, and ties the presenter's
 * lifetime to the item's showing and closing events. The configuration is set through an explicit
 * interface and applied through ApplyConfiguration. Subclasses can add creation arguments by
 * overriding OnCreateItemArguments.
 */
using System.Collections;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    public partial class SharedUIItemBuilder<TSharedUIItem, TSharedUIItemConfiguration> : 
        ISharedUIItemBuilder<TSharedUIItem, TSharedUIItemConfiguration>, 
        ISharedUIItemBuilderConfiguration<TSharedUIItemConfiguration>,
        ISharedUIItemBuilderConfiguration,
        ISharedUIItemBuilderController,
        ISharedUIItemBuilder
        where TSharedUIItem : class, ISharedUIItem<TSharedUIItemConfiguration> 
        where TSharedUIItemConfiguration : class, ISharedUIItemConfiguration
    {
        private IWorkContext WorkContext { get; set; }

        private bool m_shouldConnectItem;

        private ISharedUIItemPresenterBuilder m_presenterBuilder;

        private TSharedUIItemConfiguration m_itemConfiguration;

        private TSharedUIItem m_sharedUIItem;

        /// <summary>
        /// Throws on a null work context, so every instance has a context.
        /// </summary>
        public SharedUIItemBuilder(IWorkContext workContext)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            WorkContext = workContext;
        }

        /// <summary>
        /// Callable only through the configuration interface. Null is rejected before the reference
        /// comparison. Assigning the same instance again leaves the field unchanged.
        /// </summary>
        void ISharedUIItemBuilderConfiguration<TSharedUIItemConfiguration>.SetItemConfiguration(TSharedUIItemConfiguration itemConfiguration)
        {
            Guard.ThrowIfParamNull(itemConfiguration, "itemConfiguration");

            if (!ReferenceEquals(m_itemConfiguration, itemConfiguration))
            {
                m_itemConfiguration = itemConfiguration;
            }
        }

        void ISharedUIItemBuilderController.ApplyConfigurationChanges()
        {
            ApplyConfiguration();
        }

        /// <summary>
        /// Starts from an empty Hashtable; because the hook receives it by ref, an override can add
        /// entries or replace the table entirely.
        /// </summary>
        private Hashtable CreateItemArguments()
        {
            var result = new Hashtable();
            OnCreateItemArguments(ref result);
            return result;
        }

        /// <summary>
        /// The presenter is built against the stored item each time the item is shown.
        /// </summary>
        private void OnSharedUIItemShowing(object sender, System.EventArgs e)
        {
            m_presenterBuilder.CreatePresenter(m_sharedUIItem);
        }

        /// <summary>
        /// The builder is cleared after the presenter is destroyed, so another presenter builder
        /// must be assigned before the item is shown again.
        /// </summary>
        private void OnSharedUIItemClosing(object sender, System.EventArgs e)
        {
            m_presenterBuilder.DestroyPresenter();
            m_presenterBuilder = null;
        }

        protected virtual void OnCreateItemArguments(ref Hashtable arguments)
        {
        }
    }
}
