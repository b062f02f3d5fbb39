namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A shared ui item for a clock sync status item that will display sync mode information.
    /// </summary>
    public class ClockSyncStatusIndicatorSharedUIItem : ToolStripHostedControlSharedUIItem<ToolStripSharedUIItemConfiguration>, IClockSyncStatusIndicatorView
    {
        /// <summary>
        /// Gets the clock sync indicator view.
        /// </summary>
        /// <value>The clock sync indicator view.</value>
        private IClockSyncStatusIndicatorView ClockSyncIndicatorView
        {
            // The cast depends on ClockSyncIndicator implementing IClockSyncStatusIndicatorView,
            // which the constructor assigns.
            get { return this.InternalControl as IClockSyncStatusIndicatorView; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClockSyncStatusIndicatorSharedUIItem"/> class.
        /// </summary>
        /// <param name="servicesProvider">The services provider.</param>
        public ClockSyncStatusIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
            : base(servicesProvider)
        {
            // Assigned in the constructor, so the forwarded setters always have a target.
            this.InternalControl = new ClockSyncIndicator();
        }

        #region Implementation of IClockSyncStatusIndicatorView

        System.Drawing.Image IClockSyncStatusIndicatorView.ClockSyncIndicatorIcon
        {
            // Write-only forwards. This item keeps no copy of the icon or the mode.
            set { this.ClockSyncIndicatorView.ClockSyncIndicatorIcon = value; }
        }

        string IClockSyncStatusIndicatorView.ClockSyncMode
        {
            set { this.ClockSyncIndicatorView.ClockSyncMode = value; }
        }

        #endregion
    }


}
