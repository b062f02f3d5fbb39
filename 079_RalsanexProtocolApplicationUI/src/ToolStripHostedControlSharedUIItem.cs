using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Base class for common-UI <see cref="ToolStrip"/> items that host other Controls.
    /// </summary>
    /// <typeparam name="TItemConfiguration">The type of the item configuration.</typeparam>
    public abstract class ToolStripHostedControlSharedUIItem<TItemConfiguration> : ToolStripSharedUIItem<TItemConfiguration> where TItemConfiguration : ToolStripSharedUIItemConfiguration
    {
        /// <summary>
        /// Initializes an instance of the <see cref="ToolStripHostedControlSharedUIItem{TItemConfiguration}"/> class.
        /// </summary>
        /// <param name="servicesProvider">
        /// The services provider from which to get <see cref="Services"/>.
        /// </param>
        protected ToolStripHostedControlSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
            : base(servicesProvider)
        {
        }

        /// <summary>
        /// Set only through InternalControl; until then every lifecycle override below dereferences
        /// null.
        /// </summary>
        private IndexedToolStripControlHost m_toolStripControlHost;
        /// <summary>
        /// Gets the internal control that is hosted in the item.
        /// </summary>
        protected Control InternalControl
        {
            get { return m_toolStripControlHost.Control; }
            // Assigning a control wraps it in a new host and drops the old host without disposing
            // it or removing it from the tool strip, so it must be set once, before
            // initialization.
            set { m_toolStripControlHost = new IndexedToolStripControlHost(value); }
        }

        /// <summary>
        /// Inherited from <see cref="SharedUIItem{TItemConfiguration}.OnToolStripItemApplyConfiguration"/>.
        /// </summary>
        /// <param name="itemConfiguration">
        /// The configuration.
        /// </param>
        protected sealed override void OnToolStripItemApplyConfiguration(TItemConfiguration itemConfiguration)
        {
            // The alignment goes on the host item, not the hosted control, because the tool strip
            // lays out its items by that host.
            m_toolStripControlHost.Alignment = itemConfiguration.Alignment;
            OnToolStripHostedControlItemApplyConfiguration(itemConfiguration);
        }

        /// <summary>
        /// Inherited from <see cref="SharedUIItem{TItemConfiguration}.OnToolStripItemInitialize"/>.
        /// </summary>
        protected sealed override void OnToolStripItemInitialize()
        {
            // NOTE: Assume that View builder has not created control yet.
            AddItemToToolStrip(m_toolStripControlHost);
        }

        /// <summary>
        /// Inherited from <see cref="SharedUIItem{TItemConfiguration}.OnToolStripItemUninitialize"/>.
        /// </summary>
        protected sealed override void OnToolStripItemUninitialize()
        {
            // Removing from the tool strip does not dispose the host; disposal is left to
            // OnToolStripItemDispose.
            RemoveItemFromToolStrip(m_toolStripControlHost);
        }

        /// <summary>
        /// Inherited from <see cref="SharedUIItem{TItemConfiguration}.OnToolStripItemDispose"/>.
        /// </summary>
        protected sealed override void OnToolStripItemDispose()
        {
            // After this the host is null, so any later configuration, initialize or uninitialize
            // call throws.
            m_toolStripControlHost.Dispose();
            m_toolStripControlHost = null;
        }

        /// <summary>
        /// This method allows inheritors to apply configuration they own to the underlying <see cref="InternalControl"/>.
        /// </summary>
        /// <param name="itemConfiguration">
        /// The configuration.
        /// </param>
        protected virtual void OnToolStripHostedControlItemApplyConfiguration(TItemConfiguration itemConfiguration)
        {
        }
    }
}
