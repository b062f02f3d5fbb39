using System.Diagnostics.CodeAnalysis;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class Ds3DualRxAlarmsErrorsZoomInBoxAppControl : ApplicationControl, IDs3DualRxAlarmsErrorsZoomInBoxView
    {
        #region Constructor

        /// <summary>
        /// Ds3DualRxAlarmsErrorsZoomInBoxAppControl constructor, must not do anything that invokes a virtual member
        /// </summary>
        public Ds3DualRxAlarmsErrorsZoomInBoxAppControl()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // Register all controls which are used in this view - required to initalize/reset all controls
            RegisterApplicationControl(m_ds3AlarmsP1);
            // Like the alarms control above, each condensed control is registered so the base
            // class can initialize and reset it.
            RegisterApplicationControl(m_ds3ErrorsP1);
            RegisterApplicationControl(m_ds3AlarmsP2);
            RegisterApplicationControl(m_ds3ErrorsP2);
            // The port labels are set from language resources here, overriding the fixed "P1" and
            // "P2" text the designer assigns.
            LoadStrings();
        }

        #endregion

        #region ApplicationComponent Overrides

        /// <summary>
        /// The zoom box is exposed as well as the four child views, because the presenter assigns
        /// its action and title through this property.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Wrap all controls in their view items (model presenter framework)
            DS3AlarmsP1View = m_ds3AlarmsP1;
            DS3ErrorsP1View = m_ds3ErrorsP1;
            DS3AlarmsP2View = m_ds3AlarmsP2;
            DS3ErrorsP2View = m_ds3ErrorsP2;
            Ds3DualRxZoomBox = m_zbDs3DualRx;
        }

        /// <summary>
        /// Every property set by the wrap step is cleared here, including the zoom box reference.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Unwrap all controls from their view items (model presenter framework)
            DS3AlarmsP1View = null;
            DS3ErrorsP1View = null;
            DS3AlarmsP2View = null;
            DS3ErrorsP2View = null;
            Ds3DualRxZoomBox = null;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Load Language Strings in the GUI.
        /// </summary>
        private void LoadStrings()
        {
            // Port1 is on the left half and Port2 on the right half of the box, matching the
            // column order of the alarm and error controls beneath them.
            m_lblPort1.Text = LanguageResources.PortPosition_Port1;
            m_lblPort2.Text = LanguageResources.PortPosition_Port2;
        }

        #endregion

        #region IDs3DualRxAlarmsErrorsView Members

        /// <summary>
        /// Gets ds3 Alarms view.
        /// </summary>
        /// <value></value>
        public IDS3AlarmsView DS3AlarmsP1View { get; private set; }

        /// <summary>
        /// Gets PDH Errors view.
        /// </summary>
        /// <value>The PDH errors view.</value>
        public IDS3ErrorsView DS3ErrorsP1View { get; private set; }

        /// <summary>
        /// Gets ds3 Alarms view.
        /// </summary>
        /// <value></value>
        public IDS3AlarmsView DS3AlarmsP2View { get; private set; }

        /// <summary>
        /// Gets PDH Errors view.
        /// </summary>
        /// <value>The PDH errors view.</value>
        public IDS3ErrorsView DS3ErrorsP2View { get; private set; }

        /// <summary>
        /// Gets Ds3DualRxZoomBox reference.
        /// </summary>
        /// <value>ZoomBox reference</value>
        public IZoomInBox Ds3DualRxZoomBox { get; private set; }

        #endregion
    }
}
