namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A view item that displays the per port status for Electrical based Transport (such as SAS) 
    /// with both optical and electrical voltage level indicators.
    /// </summary>
    public sealed class TransportElectricalPerPortStatusIndicatorSharedUIItem : TransportPerPortStatusIndicatorSharedUIItem<PerPortStatusSharedUIItemConfiguration>, ITransportElectricalPerPortStatusView
    {
        /// <summary>
        /// Gets the specific transport port status indicator view type.
        /// </summary>
        /// <value>The transport port status indicator view.</value>
        private ITransportElectricalPerPortStatusView TransportElecticalPerPortIndicatorView
        {
            // This is null if InternalControl is not an ITransportElectricalPerPortStatusView. The
            // constructor always assigns a TransportElectricalPerPortIndicator, so that type must
            // implement the interface.
            get { return this.InternalControl as ITransportElectricalPerPortStatusView; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransportElectricalPerPortStatusIndicatorSharedUIItem"/> class.
        /// </summary>
        /// <param name="servicesProvider">The services provider.</param>
        public TransportElectricalPerPortStatusIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
            : base(servicesProvider)
        {
            // The hosted control is created in the constructor, so the view casts work before any
            // configuration is applied.
            this.InternalControl = new TransportElectricalPerPortIndicator();
        }

        /// <summary>
        /// Applies an item configuration to the per port control.
        /// </summary>
        /// <param name="itemConfiguration">The configuration associated with a particular per port control item.</param>
        protected override void OnTransportPerPortStatusControlItemApplyConfiguration(PerPortStatusSharedUIItemConfiguration itemConfiguration)
        {
            //Apply the voltage configurations 
            this.TransportElecticalPerPortIndicatorView.VoltageLevelTextindex = itemConfiguration.VoltageIndicatorIndex;
        }

        #region Implementation of ITransportElectricalPerPortStatusView

        string ITransportElectricalPerPortStatusView.VoltageLevelText
        {
            // These setters are write-only forwards to the hosted indicator. The interface cannot
            // read the value back.
            set { this.TransportElecticalPerPortIndicatorView.VoltageLevelText = value; }
        }

        int ITransportElectricalPerPortStatusView.VoltageLevelTextindex
        {
            set { this.TransportElecticalPerPortIndicatorView.VoltageLevelTextindex = value; }
        }

        #endregion
    }
}
