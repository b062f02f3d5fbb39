/*
 * Builds the app's XAML, adds two folder paths to a static list, then waits for a single
 * navigation-model message before setting up the first screen. The subscription handler runs on
 * the first INIT_NAVIGATION_PRESENTATION_MODEL message and then removes itself. It pushes a home
 * page bound to the received model, then registers six bottom toolbar buttons. Each button is
 * registered by sending a BDPM_REGISTER_BUTTON message, with
 * Isolated<BottomToolbarPresentation>.Cloned() as sender, rather than by calling the toolbar
 * directly.
 */
using System.Collections.Generic;
using Ralsanex.Opm.MobileApp.Popupv1;
using Ralsanex.Opm.MobileApp.Views;
using Ralsanex.Opm.MobileApp.Views.AssetAction;
using Ralsanex.Opm.MobileApp.Views.AssetDetails;
using Ralsanex.Opm.MobileApp.Views.BLE;
using Ralsanex.Opm.MobileApp.Views.Connection;
using Ralsanex.Opm.MobileApp.Views.Gps;
using Ralsanex.Opm.MobileApp.Views.Mpc;
using Ralsanex.Opm.MobileApp.Views.Navigation;
using Ralsanex.Opm.MobileApp.Views.ProjectDetails;
using Ralsanex.Opm.MobileApp.Views.Wifi;
using Xamarin.Forms.Xaml;
using MessagingCenter=Ralsanex.Common.Mobile.Messaging.MessagingCenter;

namespace Ralsanex.Opm.MobileApp
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App
    {
        #region Constructors

        public App()
        {

            // Loads the XAML half of this partial class before any subscriptions are made.
            InitializeComponent();

            // Appends to a static list, so these two entries are added again each time an App is
            // constructed.
            StyleConstants.ValidFoldersForMWT.AddRange(new List<string> {
                "/namespace2/",
                "/namespace3/"
            });

            MessagingCenter.Subscribe<AppNavigationPresentationModel>(this, MessageTypes.INIT_NAVIGATION_PRESENTATION_MODEL, nv =>
            {
                // Removing the subscription first means only the first
                // INIT_NAVIGATION_PRESENTATION_MODEL message pushes a home page and registers
                // buttons, so the toolbar is not registered twice.
                MessagingCenter.Instance.RemoveSubscription(this, MessageTypes.INIT_NAVIGATION_PRESENTATION_MODEL);
                
                // The home page is given the same model that arrived with the message.
                MessagingCenter.SendMessage(nv, MessageTypes.NPM_PUSH_SCREEN_PAGE, new WrapperPage(new HomePage(nv), false));

                // Each registration pairs a button type with the message key that opens its dialog
                // and with the popup object, which is created here once.
                MessagingCenter.SendMessage(Isolated<BottomToolbarPresentation>.Cloned(), MessageTypes.BDPM_REGISTER_BUTTON,
                    new BottomToolbarPresentation.ToolbarButtonRegistration
                    {
                        Btn = BottomToolbarPresentation.ButtonType.PROJECT_DETAILS,
                        InvokingMsgCenter = MessageTypes.PDLPM_SHOW_DIALOG,
                        Event = new ProjectDetailsListPopup()
                    });
                
                MessagingCenter.SendMessage(Isolated<BottomToolbarPresentation>.Cloned(), MessageTypes.BDPM_REGISTER_BUTTON, new BottomToolbarPresentation.ToolbarButtonRegistration
                {
                    Btn = BottomToolbarPresentation.ButtonType.SCAN_MPC,
                    InvokingMsgCenter = MessageTypes.MPCPM_SHOW_MODULE_DIALOG,
                    Event = new MpcScanPopup()
                });
                
                MessagingCenter.SendMessage(Isolated<BottomToolbarPresentation>.Cloned(), MessageTypes.BDPM_REGISTER_BUTTON, new BottomToolbarPresentation.ToolbarButtonRegistration
                {
                    Btn = BottomToolbarPresentation.ButtonType.CONNECT_WIFI,
                    InvokingMsgCenter = MessageTypes.WIFIPM_SHOW_MODULE_DIALOG,
                    Event = new WifiPopup()
                });
                
                MessagingCenter.SendMessage(Isolated<BottomToolbarPresentation>.Cloned(), MessageTypes.BDPM_REGISTER_BUTTON, new BottomToolbarPresentation.ToolbarButtonRegistration
                {
                    Btn = BottomToolbarPresentation.ButtonType.GPS,
                    InvokingMsgCenter = MessageTypes.GSPM_SHOW_GPS_DIALOG,
                    Event = new GpsPopup()
                });
                
                MessagingCenter.SendMessage(Isolated<BottomToolbarPresentation>.Cloned(), MessageTypes.BDPM_REGISTER_BUTTON, new BottomToolbarPresentation.ToolbarButtonRegistration
                {
                    Btn = BottomToolbarPresentation.ButtonType.LTE,
                    InvokingMsgCenter = MessageTypes.MDRPM_SHOW_MODULE_DIALOG,
                    Event = new LtePopup()
                });
                
                // This is the only registration whose Event is a page type rather than a popup
                // type.
                MessagingCenter.SendMessage(Isolated<BottomToolbarPresentation>.Cloned(), MessageTypes.BDPM_REGISTER_BUTTON, new BottomToolbarPresentation.ToolbarButtonRegistration
                    {
                        Btn = BottomToolbarPresentation.ButtonType.CONNECT_BLE,
                        InvokingMsgCenter = MessageTypes.BPM_BLE_DIALOG_SHOW,
                        Event = new BlePage()
                    });
            });
        }
        #endregion Constructors
    }
}
