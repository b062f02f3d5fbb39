/*
 * Adds a pattern-sync indicator to the per-port status item by forwarding the icon and its index
 * to the hosted control through ITransportPerPortStatusView. Configuration runs as a chain. The
 * base levels set the host alignment and the port-name and interface-rate indices, this class sets
 * the pattern-sync index, and then it calls the virtual
 * OnTransportPerPortStatusControlItemApplyConfiguration hook for subclasses.
 */
using System.Drawing;

namespace Ralsanex.Protocol.Application.UI
{
    public abstract class TransportPerPortStatusIndicatorSharedUIItem<TItemConfiguration>
        : PerPortStatusIndicatorSharedUIItem<TItemConfiguration>, ITransportPerPortStatusView
        where TItemConfiguration : PerPortStatusSharedUIItemConfiguration
    {
        /// <summary>
        /// The hosted control must implement ITransportPerPortStatusView; otherwise the as cast
        /// yields null and every forwarding setter here throws.
        /// </summary>
        private ITransportPerPortStatusView PerPortIndicatorView
        {
            get { return InternalControl as ITransportPerPortStatusView; }
        }

        protected TransportPerPortStatusIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
            : base(servicesProvider)
        {
        }

        /// <summary>
        /// Inherited from <see cref="PerPortStatusIndicatorSharedUIItem{TItemConfiguration}.OnPerPortStatusControlItemApplyConfiguration"/>.
        /// </summary>
        /// <param name="itemConfiguration">
        /// The configuration.
        /// </param>
        protected sealed override void OnPerPortStatusControlItemApplyConfiguration(TItemConfiguration itemConfiguration)
        {
            // This runs after the base has applied the port-name and interface-rate indices.
            PerPortIndicatorView.PatternSyncIndicatorIconIndex = itemConfiguration.PatternSyncIndicatorIndex;

            // Subclasses extend configuration only through this hook, because this override is
            // sealed.
            OnTransportPerPortStatusControlItemApplyConfiguration(itemConfiguration);
        }
        
        #region ITransportPerPortStatusView members

        Image ITransportPerPortStatusView.PatternSyncIndicatorIcon
        {
            set { PerPortIndicatorView.PatternSyncIndicatorIcon = value; }
        }

        int ITransportPerPortStatusView.PatternSyncIndicatorIconIndex
        {
            set { PerPortIndicatorView.PatternSyncIndicatorIconIndex = value; }
        }
        
        #endregion // ITransportPerPortStatusView members

        /// <summary>
        /// This method allows inheritors to apply configuration they own to the underlying <see cref="ToolStripSharedUIItem{TItemConfiguration}.ApplicationView"/>.
        /// </summary>
        /// <param name="itemConfiguration">
        /// The configuration.
        /// </param>
        protected virtual void OnTransportPerPortStatusControlItemApplyConfiguration(TItemConfiguration itemConfiguration)
        {
        }
    }
}
