/*
 * Builds a settings page from four child controls (physical interface configuration, Rx coupled
 * frequency, clock synchronization and DS1 loopback) and exposes each one through a view interface
 * property. The constructor creates the controls in InitializeComponent and then registers
 * placement dependencies between pairs of them. Wrapping in view items and unwrapping from them
 * are passed on to every child control. The presenter in this document reads the four view
 * properties to attach a child presenter to each control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Page for configuring NICSU Emulation scenario parameters.
    /// </summary>
    public class NICSUEmulationScenarioParameterSettingsPage : BaseTelecomInterfacePage, 
        INICSUEmulationScenarioParameterSettingsView, IApplicationViewContent
    {
        /// <summary>
        /// Designer container that Dispose releases; it is disposed only when it is non-null.
        /// </summary>
        private IContainer components;
        private NICSUEmulationPhysicalInterfaceConfigurationAppControl m_physicalInterfaceConfigurationAppControl;
        private CoupledFreqAppControl m_coupledFreqAppControl;
        private ClockSyncAppControl m_clockSyncAppControl;
        private NICSUEmulationDs1LoopbackAppControl m_ds1LoopbackAppControl;

        /// <summary>
        /// Constructor.
        /// </summary>
        public NICSUEmulationScenarioParameterSettingsPage()
        {
            // Must run first, because the RegisterAdjustableControl calls below read the control
            // fields that InitializeComponent assigns; they would be null before it runs.
            InitializeComponent();
            // Each call pairs a reference control with a dependent control and a
            // DependencyLocation. The physical interface control serves as the reference for three
            // of the other controls, and the coupled frequency control serves as the reference for
            // clock sync.
            RegisterAdjustableControl(
                m_physicalInterfaceConfigurationAppControl, m_coupledFreqAppControl, DependencyLocation.Beside);
            RegisterAdjustableControl(
                m_physicalInterfaceConfigurationAppControl, m_clockSyncAppControl, DependencyLocation.Beside);
            RegisterAdjustableControl(
                m_coupledFreqAppControl, m_clockSyncAppControl, DependencyLocation.Below);
            RegisterAdjustableControl(
                m_physicalInterfaceConfigurationAppControl, m_ds1LoopbackAppControl, DependencyLocation.Below);
        }

        /// <summary>
        /// method Wrap the view classes with an <see cref="IApplicationUIFactory"/> to allow adjustment of the UI.
        /// </summary>
        /// <param name="factory"></param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // Hands the same factory to each child control so that every child wraps its own inner
            // controls; the page itself holds no view items.
            m_physicalInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_clockSyncAppControl.WrapControlsInViewItems(factory);
            m_coupledFreqAppControl.WrapControlsInViewItems(factory);
            m_ds1LoopbackAppControl.WrapControlsInViewItems(factory);
        }

        /// <summary>
        /// Unwraps the presenters from the wrapped classes.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Reverses OnWrapControlsInViewItems for the same four children, in the same order.
            m_physicalInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_clockSyncAppControl.UnwrapControlsFromViewItems();
            m_coupledFreqAppControl.UnwrapControlsFromViewItems();
            m_ds1LoopbackAppControl.UnwrapControlsFromViewItems();
        }

        #region INICSUEmulationScenarioParameterSettingsView

        /// <inheritdoc cref="INICSUEmulationScenarioParameterSettingsView.NICSUEmulationPhysicalInterfaceConfigurationControlView" />
        public INICSUEmulationPhysicalInterfaceConfigurationControlView NICSUEmulationPhysicalInterfaceConfigurationControlView
        {
            get
            {
                // Returns the concrete control typed as its view interface; the presenter passes
                // it to the factory that builds the physical interface child presenter.
                return m_physicalInterfaceConfigurationAppControl;
            }
        }

        /// <inheritdoc cref="INICSUEmulationScenarioParameterSettingsView.RxFrequencyControlView" />
        public IRxFrequencyView RxFrequencyControlView
        {
            // The coupled frequency control is created with TransmissionDirection.Rx, which is why
            // it is exposed as the Rx frequency view.
            get { return m_coupledFreqAppControl; }
        }

        /// <summary>
        /// Gets the clock synchronization control.
        /// </summary>
        public IClockSyncAppControlView ClockSyncAppControlView
        {
            get { return m_clockSyncAppControl; }
        }

        /// <summary>
        /// Gets the DS1 loopback configuration view.
        /// </summary>
        public INICSUEmulationDs1LoopbackAppControlView Ds1LoopbackAppControlView
        {
            get { return m_ds1LoopbackAppControl; }
        }

        #endregion

        /// <inheritdoc cref="Control.Dispose(bool)" />
        protected override void Dispose(bool disposing)
        {
            // Releases the container only on an explicit dispose (disposing true), not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs on both paths, so the base class cleanup is not skipped when disposing is
            // false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the controls of the page.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_physicalInterfaceConfigurationAppControl = new NICSUEmulationPhysicalInterfaceConfigurationAppControl();
            this.m_clockSyncAppControl = new ClockSyncAppControl();
            this.m_coupledFreqAppControl = new CoupledFreqAppControl(TransmissionDirection.Rx);
            this.m_ds1LoopbackAppControl = new NICSUEmulationDs1LoopbackAppControl();
            this.SuspendLayout();

            this.m_physicalInterfaceConfigurationAppControl.BackColor = Color.Transparent;
            this.m_physicalInterfaceConfigurationAppControl.Location = new Point(0, 0);
            this.m_physicalInterfaceConfigurationAppControl.Name = "m_physicalInterfaceConfigurationAppControl";
            this.m_physicalInterfaceConfigurationAppControl.Padding = new Padding(10, 10, 10, 0);
            this.m_physicalInterfaceConfigurationAppControl.Font = new Font("Tahoma", 9F);
            this.m_physicalInterfaceConfigurationAppControl.TabIndex = 0;

            this.m_clockSyncAppControl.BackColor = Color.Transparent;
            this.m_clockSyncAppControl.Location = new Point(0, 138);
            this.m_clockSyncAppControl.Font = new Font("Tahoma", 9F);
            this.m_clockSyncAppControl.Name = "m_clockSyncAppControl";
            this.m_clockSyncAppControl.TabIndex = 2;

            this.m_coupledFreqAppControl.BackColor = Color.Transparent;
            this.m_coupledFreqAppControl.Font = new Font("Tahoma", 9F);
            this.m_coupledFreqAppControl.Location = new Point(271, 0);
            this.m_coupledFreqAppControl.Name = "m_coupledFreqAppControl";
            this.m_coupledFreqAppControl.TabIndex = 3;

            this.m_ds1LoopbackAppControl.BackColor = Color.Transparent;
            this.m_ds1LoopbackAppControl.Font = new Font("Tahoma", 9F);
            this.m_ds1LoopbackAppControl.Location = new Point(0, 0);
            this.m_ds1LoopbackAppControl.Name = "m_ds1LoopbackAppControl";
            this.m_ds1LoopbackAppControl.TabIndex = 3;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_coupledFreqAppControl);
            this.Controls.Add(this.m_physicalInterfaceConfigurationAppControl);
            this.Controls.Add(this.m_clockSyncAppControl);
            this.Controls.Add(this.m_ds1LoopbackAppControl);
            this.Name = "NICSUEmulationScenarioParameterSettingsPage";
            this.Size = new Size(430, 270);
            this.ResumeLayout(false);
        }
    }
}
