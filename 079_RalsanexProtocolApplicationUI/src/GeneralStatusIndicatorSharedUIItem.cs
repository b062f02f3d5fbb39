using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// An abstract base shared ui item for a general datacom status item that will display 
    /// error alarm injection and clock sync lock mode information.
    /// </summary>
    public abstract class GeneralStatusIndicatorSharedUIItem<TItemConfiguration> : ToolStripHostedControlSharedUIItem<TItemConfiguration>, IGeneralStatusIndicatorView
            where TItemConfiguration: ToolStripSharedUIItemConfiguration
    {
        /// <summary>
        /// Gets the general indicator view.
        /// </summary>
        /// <value>The general indicator view.</value>
        private IGeneralStatusIndicatorView GeneralStatusIndicatorView
        {
            // This returns null until a derived class assigns InternalControl, and the constructor
            // here does not assign it. Any interface setter called before then throws.
            get { return this.InternalControl as IGeneralStatusIndicatorView; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralStatusIndicatorSharedUIItem&lt;TItemConfiguration&gt;"/> class.
        /// </summary>
        /// <param name="servicesProvider">The services provider.</param>
        protected GeneralStatusIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
            : base(servicesProvider)
        {
            
        }

        #region Implementation of IGeneralStatusIndicatorView

        System.Drawing.Image IGeneralStatusIndicatorView.ClockSyncIndicatorIcon
        {
            // Each view property forwards its value straight to the hosted control, with no state
            // cached in this item.
            set { this.GeneralStatusIndicatorView.ClockSyncIndicatorIcon = value; }
        }

        string IGeneralStatusIndicatorView.ClockSyncMode
        {
            set { this.GeneralStatusIndicatorView.ClockSyncMode = value; }
        }

        System.Drawing.Image IGeneralStatusIndicatorView.ErrorAlarmInjectionIndicatorIcon
        {
            set { this.GeneralStatusIndicatorView.ErrorAlarmInjectionIndicatorIcon = value; }
        }

        #endregion
    }
}
