namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// An abstract base type for a per port status item that will display a communication Link status indicator.
    /// </summary>
    /// <typeparam name="TItemConfiguration">
    /// The configuration type associated with the view item. This type must derive from the <see cref="PerPortStatusSharedUIItemConfiguration"/> type.</typeparam>
    public abstract class DatacomPerPortStatusIndicatorSharedUIItem<TItemConfiguration> : PerPortStatusIndicatorSharedUIItem<TItemConfiguration>, IDatacomPerPortStatusView
            where TItemConfiguration : PerPortStatusSharedUIItemConfiguration
    {
        /// <summary>
        /// Gets the per port status indicator view.
        /// </summary>
        /// <value>The per port status indicator view.</value>
        private IDatacomPerPortStatusView PerPortIndicatorView
        {
            // The cast yields null when the internal control does not implement
            // IDatacomPerPortStatusView, and every setter below then throws a
            // NullReferenceException. A derived class must assign InternalControl before any
            // configuration is applied.
            get { return this.InternalControl as IDatacomPerPortStatusView; }
        }

        /// <summary>
        /// Initializes a new instance of the DatacomPerPortStatusIndicatorSharedUIItem&lt;TItemConfiguration&gt; class.
        /// </summary>
        /// <param name="servicesProvider">The ISharedUILayoutServicesProvider provider.</param>
        protected DatacomPerPortStatusIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
            : base(servicesProvider)
        {

        }

        /// <summary>
        /// Applies an item configuration to the per port status control.
        /// </summary>
        /// <param name="itemConfiguration">The configuration associated with a particular per port control item.</param>
        protected sealed override void OnPerPortStatusControlItemApplyConfiguration(TItemConfiguration itemConfiguration)
        {
            //Apply the link status configurations 
            PerPortIndicatorView.LinkStatusIndicatorIconIndex = itemConfiguration.LinkStatusIndicatorIndex;

            // The link status index is applied first, and the hook runs after it. An override can
            // therefore read or replace the link setting, but it cannot stop it from being
            // applied. The method is sealed, so this hook is the only extension point.
            OnDatacomPerPortStatusControlItemApplyConfiguration(itemConfiguration);
        }

        #region Implementation of IDatacomPerPortStatusView

        System.Drawing.Image IDatacomPerPortStatusView.LinkStatusIndicatorIcon
        {
            // Explicit implementations forward each value unchanged to the hosted control. Callers
            // reach them only through the interface.
            set { this.PerPortIndicatorView.LinkStatusIndicatorIcon = value; }
        }

        int IDatacomPerPortStatusView.LinkStatusIndicatorIconIndex
        {
            set { this.PerPortIndicatorView.LinkStatusIndicatorIconIndex = value; }
        }

        #endregion

        /// <summary>
        /// Provides an extension point for users to provide their own post port implementation for the per port status indicator.
        /// </summary>
        /// <param name="itemConfiguration">The configuration associated with a particular per port control item.</param>
        protected virtual void OnDatacomPerPortStatusControlItemApplyConfiguration(TItemConfiguration itemConfiguration)
        {
        }

    }



}
