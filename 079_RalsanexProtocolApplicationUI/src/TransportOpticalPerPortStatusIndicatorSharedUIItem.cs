/*
 * Wraps a TransportOpticalPerPortIndicator control as a shared UI item. The constructor installs
 * the control as InternalControl. Applying a configuration copies the laser and power indices onto
 * it. Each ITransportOpticalPerPortStatusView setter forwards its value to the same interface on
 * that control, so nothing is stored in the item itself.
 */
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Shared item to view transport <b>Optical</b> alarms on microview status.
    /// <remarks>Feed it with <see cref="PerTestDeviceStatusItem"/> in order to work.</remarks>
    /// </summary>
    public sealed class TransportOpticalPerPortStatusIndicatorSharedUIItem : TransportPerPortStatusIndicatorSharedUIItem<PerPortStatusSharedUIItemConfiguration>,
        ITransportOpticalPerPortStatusView
    {
        #region Properties
        /// <summary>
        /// The <see cref="ITransportOpticalPerPortStatusView"/> interface from the <see cref="TransportPerPortStatusIndicatorSharedUIItem{TItemConfiguration}.InternalControl"/>.
        /// </summary>
        private ITransportOpticalPerPortStatusView TransportOpticalPerPortIndicatorView =>
            InternalControl as ITransportOpticalPerPortStatusView;
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="TransportOpticalPerPortStatusIndicatorSharedUIItem"/>.
        /// </summary>
        /// <param name="servicesProvider">The services provider.</param>
        public TransportOpticalPerPortStatusIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider) : base(servicesProvider)
        {
            // The forwarding property casts InternalControl with as, so it depends on this
            // assignment. A control that does not implement the interface would yield null, and
            // each forwarder would then throw NullReferenceException.
            InternalControl = new TransportOpticalPerPortIndicator();
        }
        #endregion

        #region Protected Overrides
        /// <summary>
        /// LaserIndicatorIndex and PowerIndicatorIndex from the configuration map onto the view's
        /// LaserIndicatorIconIndex and PowerIndicatorTextIndex.
        /// </summary>
        protected override void OnTransportPerPortStatusControlItemApplyConfiguration(PerPortStatusSharedUIItemConfiguration itemConfiguration)
        {
            TransportOpticalPerPortIndicatorView.LaserIndicatorIconIndex = itemConfiguration.LaserIndicatorIndex;
            TransportOpticalPerPortIndicatorView.PowerIndicatorTextIndex = itemConfiguration.PowerIndicatorIndex;
        }
        #endregion

        #region ITransportOpticalPerPortStatusView
        /// <summary>
        /// These explicit, set-only implementations are reachable only through an interface
        /// reference; none of them offers a getter.
        /// </summary>
        Image ITransportOpticalPerPortStatusView.LaserIndicatorIcon
        {
            set { TransportOpticalPerPortIndicatorView.LaserIndicatorIcon = value; }
        }

        string ITransportOpticalPerPortStatusView.PowerIndicatorText
        {
            set { TransportOpticalPerPortIndicatorView.PowerIndicatorText = value; }
        }

        PowerLevelOperationalRangeEnum ITransportOpticalPerPortStatusView.PowerIndicatorOperationalRange
        {
            set { TransportOpticalPerPortIndicatorView.PowerIndicatorOperationalRange = value; }
        }

        int ITransportOpticalPerPortStatusView.LaserIndicatorIconIndex
        {
            set { TransportOpticalPerPortIndicatorView.LaserIndicatorIconIndex = value; }
        }

        int ITransportOpticalPerPortStatusView.PowerIndicatorTextIndex
        {
            set { TransportOpticalPerPortIndicatorView.PowerIndicatorTextIndex = value; }
        }
        #endregion
    }
}
