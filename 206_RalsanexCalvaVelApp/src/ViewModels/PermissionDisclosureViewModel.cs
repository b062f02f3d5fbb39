/*
 * Runs a two-page permission disclosure carousel covering usage analytics and location.
 * NextCommand moves CurrentPosition forward until the last page. On the last page it checks the
 * location-when-in-use permission and requests it if not granted. It then stores the completion
 * flag as true and sends a PermissionDisclosureMessage. BackButtonPressedCommand steps back one
 * page. The completion flag is kept in preferences under a key taken from the Localization
 * resources.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    public class PermissionDisclosureViewModel : BaseViewModel
    {
        public ICommand NextCommand { get; private set; }
        public ICommand BackButtonPressedCommand { get; private set; }

        ObservableCollection<OnboardingModel> items;
        public ObservableCollection<OnboardingModel> Items
        {
            get => items;
            set => SetProperty(ref items, value);
        }

        /// <summary>
        /// A new Command is built each time this property is read; it opens the given URL with the
        /// platform launcher.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public ICommand GoToSupportUrlCommand => new Command<string>(async (url) => await Launcher.OpenAsync(url));

        int currentPosition;
        public int CurrentPosition
        {
            get => currentPosition;
            set => SetProperty(ref currentPosition, value);
        }

        public bool IsFirstCarouselPage
        {
            get { return isFirstCarouselPage; }
            set { SetProperty(ref isFirstCarouselPage, value); }
        }

        /// <summary>
        /// Starts true because CurrentPosition starts at 0.
        /// </summary>
        private bool isFirstCarouselPage = true;


        private readonly IRoutingService _routingService;
        private readonly IPreferences _preferences;
        private readonly IMessenger _messenger;

        public PermissionDisclosureViewModel(IConnectivityService connectivityService,
                                             IRoutingService routingService,
                                             IPreferences preferences,
                                             IMessenger messenger)
            : base(connectivityService)
        {
            _routingService = routingService ?? throw new ArgumentNullException(nameof(routingService));
            _preferences = preferences ?? throw new ArgumentNullException(nameof(preferences));
            _messenger = messenger ?? throw new ArgumentNullException(nameof(messenger));

            // The flag is set to false only when no value exists, so a true value stored by
            // ExitOnBoarding is not reset when the view model is created again.
            if (!_preferences.ContainsKey(key: Localization.PREFERENCES_PERMISSION_DISCLOSURE_COMPLETED))
                _preferences.Set(key: Localization.PREFERENCES_PERMISSION_DISCLOSURE_COMPLETED, false);

            BackButtonPressedCommand = new Command(() => MoveToPreviousPosition());

            // Items must exist before NextCommand runs, because LastPositionReached reads
            // Items.Count.
            InitializeOnBoarding();
            InitializeSkipCommand();
        }

        void InitializeOnBoarding()
        {
            Items = new ObservableCollection<OnboardingModel>()
            {
                new OnboardingModel
                {
                    Title = Localization.LABEL_USAGE_ANALYTICS,
                    Content = Localization.LABEL_ANALYTICS_REQUEST,
                    ImageUrl="healthy_habits.svg"
                },
                new OnboardingModel
                {
                    Title = Localization.LABEL_LOCATION,
                    Content = Localization.LABEL_LOCATION_REQUEST,
                    ImageUrl="time.svg"
                }
            };
        }

        void InitializeSkipCommand()
        {
            // The permission is checked and requested only on the last page. Onboarding ends
            // whether the user grants or denies, because the result of the request is not
            // inspected.
            NextCommand = new Command(async () =>
            {
                if (LastPositionReached())
                {
                    var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

                    if (status != PermissionStatus.Granted)
                        await new Permissions.LocationWhenInUse().RequestAsync();

                    ExitOnBoarding();
                }
                else
                    MoveToNextPosition();
            });
        }

        private void ExitOnBoarding()
        {

            _preferences.Set(key: Localization.PREFERENCES_PERMISSION_DISCLOSURE_COMPLETED, true);
            // The preference is written before the message is sent, so anything reacting to the
            // message already finds the flag set to true.
            _messenger.Send(new PermissionDisclosureMessage("PermissionDisclosureCompleted"));
        }

        private void MoveToNextPosition()
        {
            // There is no upper bound here; NextCommand calls this only when LastPositionReached
            // is false, which keeps the position within Items.
            CurrentPosition += 1;
            IsFirstCarouselPage = false;
        }

        /// <summary>
        /// Bounded at zero; IsFirstCarouselPage turns true only when the position lands exactly
        /// on 0.
        /// </summary>
        private void MoveToPreviousPosition()
        {
            if (CurrentPosition <= 0)
                return;
            CurrentPosition -= 1;
            if (CurrentPosition == 0)
            {
                IsFirstCarouselPage = true;
            }
        }

        /// <summary>
        /// With the two items built above, this is true when CurrentPosition is 1.
        /// </summary>
        bool LastPositionReached() => CurrentPosition == Items.Count - 1;
    }
}
