namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Provides a basic implementation of <see cref="IPerPortStatusView"/> to support static incrementation of this PerPort
    /// status indicator.
    /// </summary>
    /// <typeparam name="TItemConfiguration">The type of the item configuration.</typeparam>
    public abstract class PerPortStatusIndicatorSharedUIItem<TItemConfiguration>
        : ToolStripHostedControlSharedUIItem<TItemConfiguration>, IPerPortStatusView
        where TItemConfiguration : PerPortStatusSharedUIItemConfiguration
    {
        /// <summary>
        /// The cast yields null when the hosted control does not implement IPerPortStatusView, and
        /// every member below would then throw.
        /// </summary>
        private IPerPortStatusView PerPortIndicatorView
        {
            get { return InternalControl as IPerPortStatusView; }
        }

        protected PerPortStatusIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
            : base(servicesProvider)
        {
        }

        /// <summary>
        /// Inherited from <see cref="ToolStripHostedControlSharedUIItem{TItemConfiguration}.OnToolStripHostedControlItemApplyConfiguration"/>.
        /// </summary>
        /// <param name="itemConfiguration">
        /// The configuration.
        /// </param>
        protected sealed override void OnToolStripHostedControlItemApplyConfiguration(TItemConfiguration itemConfiguration)
        {
            // The index setters run before the derived hook, so inheritors see the indices already
            // applied to the control.
            PerPortIndicatorView.PortNameIndicatorIndex = itemConfiguration.PortNameIndicatorIndex;
            PerPortIndicatorView.InterfaceRateIndicatorIndex = itemConfiguration.InterfaceRateIndicatorIndex;

            OnPerPortStatusControlItemApplyConfiguration(itemConfiguration);
        }
        
        #region IPerPortStatusView members

        /// <summary>
        /// These explicit members only forward to the hosted control, so status updates reach the
        /// indicator whether callers hold the item or the control.
        /// </summary>
        string IPerPortStatusView.PortNameIndicatorText
        {
            set { PerPortIndicatorView.PortNameIndicatorText = value; }
        }

        string IPerPortStatusView.InterfaceRateIndicatorText
        {
            set { PerPortIndicatorView.InterfaceRateIndicatorText = value; }
        }

        int IPerPortStatusView.PortNameIndicatorIndex
        {
            set { PerPortIndicatorView.PortNameIndicatorIndex = value; }
        }

        int IPerPortStatusView.InterfaceRateIndicatorIndex
        {
            set { PerPortIndicatorView.InterfaceRateIndicatorIndex = value; }
        }
        
        #endregion // IPerPortStatusView members

        /// <summary>
        /// This method allows inheritors to apply configuration they own to the underlying <see cref="ToolStripSharedUIItem{TItemConfiguration}.ApplicationView"/>.
        /// </summary>
        /// <param name="itemConfiguration">
        /// The configuration.
        /// </param>
        protected virtual void OnPerPortStatusControlItemApplyConfiguration(TItemConfiguration itemConfiguration)
        {
        }
    }
}
