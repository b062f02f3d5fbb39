/*
 * Hosts the power meter preference tab, where the user picks the FTTx/PON or CWDM wavelength set
 * or restores factory settings. Each user action first goes to the presenter assigned through
 * MvpPresenter. A PowerMeterPreferences snapshot built from the CWDM radio button is then raised
 * through the supported plug service. The presenter pushes state back through ShowCWDMWavelengths,
 * which mutes the change handler so that the update is not echoed back.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Otdr.PowerMeter.Cuif.Presenter;
using Ralsanex.Otdr.PowerMeter.Cuif.Properties;

namespace Ralsanex.Otdr.PowerMeter.Cuif.View
{
    /// <summary>
    /// The class handles preference(setup) of the power meter plugin.
    /// </summary>
    public partial class PowerMeterPreferenceView : Page, ITabPage, IPowerMeterPreferenceView, Olm.Cuif.MvpBase.IMvpView
    {
        /// <summary>
        /// Initializes the power meter plugin preference(setup).
        /// </summary>
        public PowerMeterPreferenceView()
        {
            InitializeComponent();
            // The controls exist only after InitializeComponent, so subscription must follow it.
            // Setting label text afterwards does not touch Checked and raises no change event.
            registerEvents(true);

            setControlLabels();
        }

        private void xrbtnCWDMWavelengths_CheckedChanged(object sender, EventArgs e)
        {
            // The presenter must be assigned first. Until then, or if the assigned object was not
            // an IMvpPresenterPowerMeterPreference, presenter is null and this line throws.
            presenter.ShowCWDMWavelengths = xrbtnCWDMWavelengths.Checked;            
            
            raisePreferenceChangedEvent(sender);
        }

        private void raisePreferenceChangedEvent(object sender)
        {
            PowerMeterPreferences powerMeterInfo = new PowerMeterPreferences();
            powerMeterInfo.ShowCWDMWavelengths = xrbtnCWDMWavelengths.Checked;

            PowerMeterPreferenceEventArgs powerMeterInfoEventArgs = new PowerMeterPreferenceEventArgs(powerMeterInfo);

            IPlugService supportedPowerMeterPlug = WorkContext.Services.GetService<IPluginManagerService>().SupportedPlugService;

            // With no supported plug service, the change reaches only the presenter and no event
            // is raised. A non-null service must implement IPowerMeterPrefrences, or the cast
            // throws InvalidCastException.
            if (supportedPowerMeterPlug != null)
                ((IPowerMeterPrefrences)supportedPowerMeterPlug).RaisePowerMeterPrefrencesModifiedEvent(sender, powerMeterInfoEventArgs);
        }

        private void xbtnRestoreDefault_Click(object sender, EventArgs e)
        {
            presenter.RestoreDefaults();         
            
            // This runs after RestoreDefaults, so the event carries the radio button state as it
            // stands once the presenter has finished resetting.
            raisePreferenceChangedEvent(sender);
        }

        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);

            navigableZone.ZonePriority = NavigationZonePriority.Medium;
            // These are applied after the base call, binding this tab's navigable zone to the
            // plug's shared preference zone manager at medium priority.
            navigableZone.ZoneActivationManager = PlugOperations.PowerMeterPreferenceZoneManager;
        }

        /// <summary>
        /// Sets the texts of the controls from the resources.
        /// </summary>
        private void setControlLabels()
        {
            xrbtnPONWavelengths.Text = Properties.Resources.SC_FTTxAndPON;
            xrbtnCWDMWavelengths.Text = Properties.Resources.SC_CWDM;

            xbtnRestoreDefault.Text = Properties.Resources.RestoreFactorySettings;
        }

        /// <summary>
        /// Subscribe events from all the controls available on this view.
        /// </summary>
        private void registerEvents(bool register)
        {
            if (register)
            {                
                xrbtnCWDMWavelengths.CheckedChanged += xrbtnCWDMWavelengths_CheckedChanged;
                xbtnRestoreDefault.Click += xbtnRestoreDefault_Click;
            }
            else
            {                
                // Removes exactly the handlers added above, so calling this twice with the same
                // argument would double-subscribe or no-op respectively.
                xrbtnCWDMWavelengths.CheckedChanged -= xrbtnCWDMWavelengths_CheckedChanged;
                xbtnRestoreDefault.Click -= xbtnRestoreDefault_Click;
            }
        }

        #region ITabPage implementation
        public string TabPageId
        {
            get { return "PowermeterPreferenceTabpage"; }
        }

        public void UpdateTabPageData()
        {

        }
        #endregion

        #region IMvpView implementation

        public Olm.Cuif.MvpBase.IMvpPresenter MvpPresenter
        {
            get { return presenter; }
            set
            {
                // The as cast stores null instead of throwing when the value is not an
                // IMvpPresenterPowerMeterPreference.
                presenter = value as IMvpPresenterPowerMeterPreference;
            }
        }

        public Control Control
        {
            get
            {
                return this;
            }
        }
        #endregion

        #region IPowerMeterPreferenceView implementation

        public void ShowCWDMWavelengths(bool showCWDMWavelengths)
        {
            // The handler is detached so the programmatic change below neither writes back to the
            // presenter nor raises a preference event. It is reattached right after.
            xrbtnCWDMWavelengths.CheckedChanged -= xrbtnCWDMWavelengths_CheckedChanged;
              
            // For false, the PON button is checked rather than CWDM being cleared, so the view
            // shows an explicit PON selection.
            if (showCWDMWavelengths)
                xrbtnCWDMWavelengths.Checked = showCWDMWavelengths;
            else
                xrbtnPONWavelengths.Checked = !showCWDMWavelengths;

            xrbtnCWDMWavelengths.CheckedChanged += xrbtnCWDMWavelengths_CheckedChanged;
        }       
              
        #endregion

        private IMvpPresenterPowerMeterPreference presenter;                
    }
}
