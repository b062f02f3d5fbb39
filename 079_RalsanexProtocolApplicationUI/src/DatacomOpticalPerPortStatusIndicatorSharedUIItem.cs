using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Provides a presentation layer implementation of a TX OpticalPerPort indicator using <see cref="DatacomOpticalPerPortIndicator"/>.
    /// </summary>
    public sealed class DatacomOpticalPerPortStatusIndicatorSharedUIItem : DatacomPerPortStatusIndicatorSharedUIItem<PerPortStatusSharedUIItemConfiguration>, IDatacomOpticalPerPortStatusView
    {
        #region private members

        /// <summary>
        /// Gets a pointer to a generic optical per port control that implements the
        /// <see cref="IDatacomOpticalPerPortStatusView"/> interface.
        /// The control implements the <see cref="IApplicationViewContent"/> view content
        /// through <see cref="IDatacomOpticalPerPortStatusView"/> and <see cref="IDatacomPerPortStatusView"/>
        /// interfaces.
        /// </summary>
        private IDatacomOpticalPerPortStatusView DatacomOpticalPerPortIndicatorView { get { return InternalControl as IDatacomOpticalPerPortStatusView; } }

        #endregion // private members

        #region Constructor

        /// <summary>
        /// Constructor.Creates a Datacom Optical Per Port Status Indicator Collection Shared UI item that 
        /// implements a UI access facade to an instance of <see cref="DatacomOpticalPerPortIndicator"/>
        /// </summary>
        /// <param name="servicesProvider">Shared UI services provider of layout items parent
        /// <see cref="SharedUILayout"/>.
        /// </param>
        public DatacomOpticalPerPortStatusIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider) : base(servicesProvider)
        {
            // Set default layout element control
            InternalControl = new DatacomOpticalPerPortIndicator();
        }
        #endregion Constructor

        #region Override methods

        /// <summary>
        /// Apply configuration is called upon the providing of a configuration to the
        /// shared UI item. 
        /// </summary>
        /// <param name="itemConfiguration">Configuration information for this shared UI item.</param>
        protected override void OnDatacomPerPortStatusControlItemApplyConfiguration(PerPortStatusSharedUIItemConfiguration itemConfiguration)
        {
            // The indexes come from the item configuration and are pushed straight to the internal
            // control, so the control must already be set; the constructor guarantees this by
            // assigning it before any configuration can be applied.
            DatacomOpticalPerPortIndicatorView.LaserIndicatorIconIndex = itemConfiguration.LaserIndicatorIndex;
            // Both indexes are applied on every configuration, so a later configuration replaces
            // earlier values rather than merging with them.
            DatacomOpticalPerPortIndicatorView.PowerIndicatorTextIndex = itemConfiguration.PowerIndicatorIndex;
        }

        #endregion // Override methods


        #region IDatacomOpticalPerPortStatusView Members

        /// <summary>
        /// Gets or sets the Optical indicator.
        /// </summary>
        Image IDatacomOpticalPerPortStatusView.LaserIndicatorIcon
        { set { DatacomOpticalPerPortIndicatorView.LaserIndicatorIcon = value; } }

        /// <summary>
        /// Gets or sets the PowerIndicator text value.
        /// </summary>
        string IDatacomOpticalPerPortStatusView.PowerIndicatorText
        { set { DatacomOpticalPerPortIndicatorView.PowerIndicatorText = value; } }

        /// <summary>
        /// Gets or sets the operational range of Power indicator.
        /// </summary>
        PowerLevelOperationalRangeEnum IDatacomOpticalPerPortStatusView.PowerIndicatorOperationalRange
        { set { DatacomOpticalPerPortIndicatorView.PowerIndicatorOperationalRange = value; } }

        /// <summary>
        /// Gets or sets the LaserIndicator3232Icon for each port.
        /// /// </summary>
        int IDatacomOpticalPerPortStatusView.LaserIndicatorIconIndex
        { set { DatacomOpticalPerPortIndicatorView.LaserIndicatorIconIndex = value; } }

        /// <summary>
        /// Gets or sets the PowerIndicator2120Text for each port.
        /// </summary>
        int IDatacomOpticalPerPortStatusView.PowerIndicatorTextIndex
        { set { DatacomOpticalPerPortIndicatorView.PowerIndicatorTextIndex = value; } }
        #endregion
    }
}
