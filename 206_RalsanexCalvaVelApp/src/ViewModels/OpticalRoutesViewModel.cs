/*
 * Searches optical routes by text and keeps a persisted history of opened routes.
 * TextChangedCommand waits for a minimum query length and a 600 ms pause before calling Search.
 * Search asks the API for attached routes, falls back to all routes when that returns null, and
 * fills OpticalRoutes and the result message. Picking a route runs GoToDetails, which configures
 * the shared OpticalRouteDetailsViewModel and navigates, and then records the route in history.
 * History is stored in preferences as JSON, newest first, capped at ten and deduplicated by route
 * id on insert, and mirrored in OpticalRoutesHistory.
 */
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Configuration;
using Ralsanex.CalvaVel.App.Constants;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.AnalyticsService;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    public class OpticalRoutesViewModel : BaseViewModel
    {
        protected readonly IFmsApiService _fmsApiService;
        protected readonly IAuthenticationService _authenticationService;
        protected readonly IRoutingService _routingService;
        protected readonly IAnalyticsService _analyticsService;
        private readonly Microsoft.Maui.Storage.IPreferences _preferences;
        private readonly AppConfiguration _configuration;
        private readonly OpticalRouteDetailsViewModel _opticalRouteDetailsViewModel;
        private readonly INotificationService _notificationService;

        public Command SearchCommand { get; }
        public Command TextChangedCommand { get; }

        public Command NavigateToSearchHistoryItemCommand { get; set; }
        public Command SaveHistoryAndNavigateToRouteDetailsCommand { get; set; }
        public ObservableCollection<FmsOpticalRoute> OpticalRoutes { get; set; } = new();
        /// <summary>
        /// This debounce state is shared across overlapping SearchQueryChanged calls. Each call
        /// stores its query length before its delay and checks it afterwards, so a later call that
        /// changes the stored length cancels an earlier one.
        /// </summary>
        private int _currentNumberOfCharsInSearch;
        private int _numberOfCharsInSearchBeforeDelay;
        private bool _showSearchMessage;
        private string _routesSearchQuery = string.Empty;
        private string _searchMessage = string.Empty;
        private string _emptyOpticalRoutesMessage = Localization.MSG_NO_ROUTES_AVAILABLE;
        private bool _loadingOpticalRoutes;
        /// <summary>
        /// Mirrors the persisted history for binding. It is loaded in the constructor and replaced
        /// after each history change.
        /// </summary>
        private SearchHistoryItem[] _opticalRoutesHistory = Array.Empty<SearchHistoryItem>();

        public OpticalRoutesViewModel(
            IFmsApiService fmsApiService,
            IAuthenticationService authenticationService,
            IRoutingService routingService,
            IAnalyticsService analyticsService,
            Microsoft.Maui.Storage.IPreferences preferences,
            INotificationService notificationService, IConfiguration configuration,
            IConnectivityService connectivityService, IMessenger messenger, OpticalRouteDetailsViewModel opticalRouteDetailsViewModel) :
            base(connectivityService)
        {
            Title = Localization.FORM_SEARCH;
            _fmsApiService = fmsApiService ?? throw new ArgumentNullException(nameof(fmsApiService));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            _routingService = routingService ?? throw new ArgumentNullException(nameof(routingService));
            _analyticsService = analyticsService ?? throw new ArgumentNullException(nameof(analyticsService));
            _preferences = preferences ?? throw new ArgumentNullException(nameof(preferences));
            _notificationService = notificationService ?? throw new ArgumentNullException(nameof(notificationService));
            // GetRequiredSection throws when the Settings section is missing, so construction
            // fails without it. NumberOfCharsForRouteSearch is read from this configuration.
            _configuration = configuration.GetRequiredSection("Settings").Get<AppConfiguration>();
            _opticalRouteDetailsViewModel = opticalRouteDetailsViewModel ?? throw new ArgumentNullException(nameof(opticalRouteDetailsViewModel));

            SearchCommand = new Command<string>(

              async (query) =>
              {
                  await Search(query);

              },
    canExecute: (query) =>
    {
        return IsConnected;
    });

            TextChangedCommand = new Command<string>(
 async (query) =>
 {
     await SearchQueryChanged(query);

 },
       canExecute: (query) =>
       {
           return IsConnected;
       });

            NavigateToSearchHistoryItemCommand = new Command<SearchHistoryItem>(
async (item) =>
{
    try
    {
        await NavigateToSearchHistoryItem(item);
    }
    catch (Exception)
    {
        _notificationService.DisplayToast(Localization.EXCEPTION_GENERAL_MSG, ToastMessageType.Error, 0);
    }

},
      canExecute: (item) =>
      {
          return IsConnected;
      });

            // This command has no canExecute, so unlike the others it stays enabled while offline.
            // Exceptions from navigation become a general error toast.
            SaveHistoryAndNavigateToRouteDetailsCommand = new Command<FmsOpticalRoute>(
async (route) =>
{
    try
    {
        await SaveHistoryAndNavigateToRoute(route);
    }
    catch (Exception)
    {
        _notificationService.DisplayToast(Localization.EXCEPTION_GENERAL_MSG, ToastMessageType.Error, 0);
    }

});

            // On logout only the query text is cleared, and results and history are kept.
            messenger.Register<LoggingOutMessage>(this, async (sender, message) =>
            {
                RoutesSearchQuery = string.Empty;
            });

            // History is loaded only when the key exists; otherwise the empty array stays.
            if (_preferences.ContainsKey(PreferencesKeys.RoutesSearchHistoryKey))
            {
                var searchHistory = _preferences.Get(PreferencesKeys.RoutesSearchHistoryKey, string.Empty);
                OpticalRoutesHistory = JsonConvert.DeserializeObject<SearchHistoryItem[]>(searchHistory);

            }

        }

        public string RoutesSearchQuery
        {
            get => _routesSearchQuery;
            set => SetProperty(ref _routesSearchQuery, value);
        }

        public bool ShowSearchMessage
        {
            get => _showSearchMessage;
            set => SetProperty(ref _showSearchMessage, value);
        }

        public string SearchMessage
        {
            get => _searchMessage;
            set => SetProperty(ref _searchMessage, value);
        }

        public string EmptyOpticalRoutesMessage
        {
            get => _emptyOpticalRoutesMessage;
            set => SetProperty(ref _emptyOpticalRoutesMessage, value);
        }

        public bool LoadingOpticalRoutes
        {
            get => _loadingOpticalRoutes;
            set => SetProperty(ref _loadingOpticalRoutes, value);
        }

        public SearchHistoryItem[] OpticalRoutesHistory
        {
            get => _opticalRoutesHistory;
            set => SetProperty(ref _opticalRoutesHistory, value);
        }

        public async Task GoToDetails(FmsOpticalRoute route)
        {
            // The current search text is sent with the analytics event, so it records what was
            // typed when the route was picked.
            var dictionary = new Dictionary<string, string> { { "Word", RoutesSearchQuery } };

            _analyticsService.Track(AnalyticsEvents.SEARCHEDOPTICALROUTE.ToString(), dictionary);
            ShowSearchMessage = false;

            // This call must run first, because the flags below read the TestType it validates and
            // defaults. RemoteiOLM turns all four flags on and None turns all of them off. Any
            // other type turns on only the test config and wavelength config selections.
            _opticalRouteDetailsViewModel.ValidateAndSetDefaultTestType(route);
            _opticalRouteDetailsViewModel.DisplayFeederCalibration = _opticalRouteDetailsViewModel.TestType == TestType.RemoteiOLM;
            _opticalRouteDetailsViewModel.DisplayRemoteiOLMSelectionForWavelengths = _opticalRouteDetailsViewModel.TestType == TestType.RemoteiOLM;
            _opticalRouteDetailsViewModel.DisplayTestConfigSelection = _opticalRouteDetailsViewModel.TestType != TestType.None;
            _opticalRouteDetailsViewModel.DisplayWavelengthConfigSelection = _opticalRouteDetailsViewModel.TestType != TestType.None;

            // Route setup finishes before navigation, so the details page opens on a prepared view
            // model.
            await _opticalRouteDetailsViewModel.SetupRouteAsync(route);
            await _routingService.GoToAsync("opticalRouteDetails");
        }

        private async Task SearchQueryChanged(string query)
        {
            // Queries shorter than the configured minimum skip the delay and clear the results at
            // once.
            if (query.Length >= _configuration.NumberOfCharsForRouteSearch)
            {
                _numberOfCharsInSearchBeforeDelay = query.Length;

                // Wait for 600ms so we can receive more chars on the search query
                // This is so we dont overload the API with multiple calls
                await Task.Delay(600);

                // For example, "abc" stores 3 and waits, then "abcd" arrives and stores 4. When
                // the first call wakes, 3 differs from 4 and it returns, so only the "abcd" call
                // searches.
                _currentNumberOfCharsInSearch = query.Length;

                // Cancel the search request if the user has pressed more chars before the delay
                if (_currentNumberOfCharsInSearch != _numberOfCharsInSearchBeforeDelay)
                    return;

                // Reset after canceling
                _currentNumberOfCharsInSearch = 0;
                _numberOfCharsInSearchBeforeDelay = 0;

                // Search returns at once if another search is still running, so this call can be
                // dropped.
                await Search(query);
            }
            else
            {
                // Zeroing the stored length makes a pending delayed call with a non-empty query
                // see a mismatch and drop out.
                _numberOfCharsInSearchBeforeDelay = 0;
                ShowSearchMessage = false;
                SearchMessage = string.Empty;
                OpticalRoutes.Clear();
            }
        }

        public async Task Search(string query)
        {
            // Overlapping calls are dropped rather than queued. The finally block resets IsBusy on
            // every exit, including the early returns.
            if (IsBusy || !IsConnected)
                return;

            IsBusy = true;

            try
            {
                // An empty query hides the message but leaves the existing results, since the list
                // is cleared only below.
                if (string.IsNullOrEmpty(query))
                {
                    ShowSearchMessage = false;
                    return;
                }

                OpticalRoutes.Clear();
                SearchMessage = string.Empty;
                ShowSearchMessage = true;
                LoadingOpticalRoutes = true;
                var token = await _authenticationService.GetAccessToken();

                // When no token is available, the list is already cleared and the message area
                // shows empty text as login opens.
                if (string.IsNullOrEmpty(token))
                {
                    await _routingService.RedirectToLogin();
                    return;
                }


                // Only a null result triggers the full route search; an empty list does not. The
                // fallback may also return null, which adds nothing.
                var routes = await _fmsApiService.GetIsAttachedOpticalRoutesAsync(token, query);
                if (routes == null)
                {
                    routes = await _fmsApiService.GetOpticalRoutesAsync(token, query);
                }

                routes?.ForEach(route => OpticalRoutes.Add(route));

                // The message is chosen after adding, so an empty or null result reads as no
                // routes found.
                SearchMessage = OpticalRoutes.Any() ? Localization.MSG_FOUND_IN_ROUTES : Localization.MSG_NO_ROUTES_FOUND; ;

            }
            catch (Exception)
            {
                // Show the no-results text instead of leaving the message area empty
                SearchMessage = Localization.MSG_NO_ROUTES_FOUND;
            }
            finally
            {
                IsBusy = false;
                LoadingOpticalRoutes = false;
            }
        }

        [ExcludeFromCodeCoverage]
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            SearchCommand.ChangeCanExecute();
            SaveHistoryAndNavigateToRouteDetailsCommand.ChangeCanExecute();
            TextChangedCommand.ChangeCanExecute();
            NavigateToSearchHistoryItemCommand.ChangeCanExecute();

        }

        private void AddRouteToSearchHistory(FmsOpticalRoute route)
        {
            // History is re-read from preferences rather than taken from OpticalRoutesHistory.
            List<SearchHistoryItem> searchHistory = GetSearchHistory();
            RemoveFromHistoryIfItemExists(route.Id, searchHistory);

            // For example, with ten entries and a new route, the last entry is dropped and the new
            // one is inserted first, leaving ten. If the route was already at index 4, it is
            // removed first, leaving nine, so nothing is dropped and it is reinserted at index 0.
            if (searchHistory.Count >= 10)
                searchHistory.RemoveAt(searchHistory.Count - 1);

            searchHistory.Insert(0, new SearchHistoryItem
            {
                Id = route.Id,
                Name = route.Name,
                Description = route.Description
            });

            SaveSearchHistory(searchHistory);

            OpticalRoutesHistory = searchHistory.ToArray();
        }

        private async Task SaveHistoryAndNavigateToRoute(FmsOpticalRoute route)
        {
            // Awaited, so the history is updated only after navigation succeeds, and
            // exceptions from GoToDetails reach the caller.
            await GoToDetails(route);
            AddRouteToSearchHistory(route);
        }

        private async Task NavigateToSearchHistoryItem(SearchHistoryItem searchHistoryItem)
        {
            // Before opening, the stored name must still return routes and the stored id must
            // still resolve. Either failure removes the entry with an error toast.
            var token = await _authenticationService.GetAccessToken();

            if (string.IsNullOrEmpty(token))
            {
                await _routingService.RedirectToLogin();
                return;
            }

            var routes = await _fmsApiService.GetIsAttachedOpticalRoutesAsync(token, searchHistoryItem.Name);

            if (routes == null)
            {
                routes = await _fmsApiService.GetOpticalRoutesAsync(token, searchHistoryItem.Name);
            }


            if (routes == null || routes.Count == 0)
            {
                RemoveHistoryItemFromSearchHistory(searchHistoryItem);
                return;
            }

            // A match on the name does not check the id, so the route itself is fetched by the
            // stored id.
            var route = await _fmsApiService.GetOpticalRouteAsync(token, searchHistoryItem.Id.ToString());

            if (route == null)
            {
                RemoveHistoryItemFromSearchHistory(searchHistoryItem);
                return;
            }

            // This reuses the path for picking a search result, which moves the entry to the front
            // of history.
            await SaveHistoryAndNavigateToRoute(route);
        }

        private List<SearchHistoryItem> GetSearchHistory()
        {
            var historyItems = new List<SearchHistoryItem>();
            if (_preferences.ContainsKey(PreferencesKeys.RoutesSearchHistoryKey))
                return JsonConvert.DeserializeObject<List<SearchHistoryItem>>(_preferences.Get(PreferencesKeys.RoutesSearchHistoryKey, string.Empty)) ?? historyItems;

            return historyItems;
        }
        private void SaveSearchHistory(List<SearchHistoryItem> searchHistory)
        {
            var serialized = JsonConvert.SerializeObject(searchHistory);
            _preferences.Set(PreferencesKeys.RoutesSearchHistoryKey, serialized);
        }
        private static void RemoveFromHistoryIfItemExists(long terminalId, List<SearchHistoryItem> searchHistory)
        {
            // Only the first matching entry is removed. Entries added through
            // AddRouteToSearchHistory are already unique by id.
            var indexOfExistingTerminal = searchHistory.FindIndex(x => x.Id == terminalId);

            if (indexOfExistingTerminal != -1)
                searchHistory.RemoveAt(indexOfExistingTerminal);
        }


        private void RemoveHistoryItemFromSearchHistory(SearchHistoryItem searchHistoryItem)
        {
            // The toast is shown first. The property is then refreshed before saving, both from
            // the freshly read preferences list.
            _notificationService.DisplayToast(Localization.MSG_ROUTE_DOESNT_EXISTS_ANYMORE, ToastMessageType.Error, 0);
            var searchHistory = GetSearchHistory();
            RemoveFromHistoryIfItemExists(searchHistoryItem.Id, searchHistory);
            OpticalRoutesHistory = searchHistory.ToArray();
            SaveSearchHistory(searchHistory);

        }
    }
}
