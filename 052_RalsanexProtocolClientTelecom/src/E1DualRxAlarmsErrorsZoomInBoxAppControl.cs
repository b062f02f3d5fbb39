namespace Ralsanex.Protocol.Client.Telecom
{
    using System.Windows.Forms;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.DsnPdh;
    using Ralsanex.Kernos.Windows.Controls;
    using Properties;

    /// <summary>
    /// ApplicationControl for the zoom-in box showing E1 alarms and errors of both receive ports.
    /// </summary>
    public partial class E1DualRxAlarmsErrorsZoomInBoxAppControl : ApplicationControl, IE1DualRxAlarmsErrorsZoomInBoxView
    {
        #region Ctor

        /// <summary>
        /// The four port controls are registered with this application control right after
        /// InitializeComponent creates them; registering before that would pass null fields.
        /// </summary>
        public E1DualRxAlarmsErrorsZoomInBoxAppControl()
        {
            InitializeComponent();

            this.RegisterApplicationControl(this.m_e1AlarmsP1);
            this.RegisterApplicationControl(this.m_e1ErrorsP1);

            this.RegisterApplicationControl(this.m_e1AlarmsP2);
            this.RegisterApplicationControl(this.m_e1ErrorsP2);

            // Replaces the designer texts "P1" and "P2" with the localized port labels.
            this.LoadStrings();
        }

        #endregion

        #region Framework methods

        /// <summary>
        /// Wraps its controls in new data objects which will be exposed by view interface properties.
        /// </summary>
        /// <param name="applicationUIFactory">The application UI factory.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The view properties point to the designer controls, so they are null before wrapping
            // and after unwrapping.
            this.E1AlarmsP1View = this.m_e1AlarmsP1;
            this.E1ErrorsP1View = this.m_e1ErrorsP1;

            this.E1AlarmsP2View = this.m_e1AlarmsP2;
            this.E1ErrorsP2View = this.m_e1ErrorsP2;
            this.E1DualRxZoomBox = this.m_zbE1DualRx;
        }

        /// <summary>
        /// Frees any view items created by the view while wrapping the controls.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Clears every reference set in OnWrapControlsInViewItems, so none of the view
            // properties outlives the wrap cycle.
            this.E1AlarmsP1View = null;
            this.E1ErrorsP1View = null;

            this.E1AlarmsP2View = null;
            this.E1ErrorsP2View = null;
            this.E1DualRxZoomBox = null;
        }

        #endregion

        private void LoadStrings()
        {
           m_lblPort1.Text = LanguageResources.PortPosition_Port1;
           m_lblPort2.Text = LanguageResources.PortPosition_Port2;
        }

        #region IView interface members / View Items

        /// <summary>
        /// Gets the E1 alarms view of port 1.
        /// </summary>
        public IE1AlarmsView E1AlarmsP1View { get; private set; }

        /// <summary>
        /// Gets the E1 errors view of port 1.
        /// </summary>
        public IE1ErrorsView E1ErrorsP1View { get; private set; }

        /// <summary>
        /// Gets the E1 alarms view of port 2.
        /// </summary>
        public IE1AlarmsView E1AlarmsP2View { get; private set; }

        /// <summary>
        /// Gets the E1 errors view of port 2.
        /// </summary>
        public IE1ErrorsView E1ErrorsP2View { get; private set; }

        /// <summary>
        /// Gets the zoom-in box.
        /// </summary>
        public IZoomInBox E1DualRxZoomBox { get; private set; }

        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; child controls are disposed by the
            // base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
