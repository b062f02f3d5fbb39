/*
 * Builds the settings page, choosing which setting sections appear from the connected device's
 * type. The constructor sets the view model as the binding context, then fills SettingsTable in
 * display order.
 */
using Ralsanex.Opm.Devices;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.ViewModels;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
    public partial class SettingsPage : SafeContentPage
    {
        public SettingsPage(SettingsViewModel viewModel)
        {
            InitializeComponent();
            // InitializeSettings reads BindingContext, so it must be assigned before that call.
            BindingContext = viewModel;
            InitializeSettings();
        }

        private void InitializeSettings()
        {
            if (BindingContext is SettingsViewModel viewModel)
            {
                // A null Session fails this pattern and falls to the else branch. A device type
                // that is neither MPC nor PPM adds no sections.
                if (viewModel.Session?.Device.Type is DeviceType type)
                {
                    if (type.IsMpc())
                    {
                        SettingsTable.Add(AutoShutoffDelaySetting);
                        // On other platforms, MPC devices show no MpcSettings section.
                        if (Device.RuntimePlatform == Device.iOS)
                        {
                            SettingsTable.Add(MpcSettings);
                        }
                        SettingsTable.Add(GpsCoordinatesSetting);
                        SettingsTable.Add(TelemetrySetting);
                    }
                    else if (type.IsPpm())
                    {
                        SettingsTable.Add(AutoShutoffDelaySetting);
                        SettingsTable.Add(PpmSettings);
                        SettingsTable.Add(GpsCoordinatesSetting);
                        SettingsTable.Add(TelemetrySetting);
                        SettingsTable.Add(OffsetNullingSetting);
                        // Only PPM devices get this footer, which accompanies the offset nulling
                        // section.
                        TableView.Footer = AppResources.OffsetNullingMessage;
                    }
                }
                else
                {
                    SettingsTable.Add(GpsCoordinatesSetting);
                    SettingsTable.Add(TelemetrySetting);
                }
            }
        }
    }
}
