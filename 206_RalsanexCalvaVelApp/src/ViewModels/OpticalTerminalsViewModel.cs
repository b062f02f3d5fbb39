/*
 * Drives a terminal search screen: typed text is debounced into calls to the FMS API service,
 * matches fill the bound OpticalTerminals collection, and picking a result opens a details route
 * and records it in a recent-history list. That history is a JSON array of at most ten
 * SearchHistoryItem entries kept in preferences under one key. Each change reads the array fresh,
 * edits it as a list, writes it back and then republishes it through OpticalTerminalsHistory.
 * History entries are fetched again by Id before navigating, and entries the API no longer returns
 * are dropped with an error toast. Messenger subscriptions add terminals created elsewhere to the
 * history and clear the query on logout.
 */
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Configuration;
using Ralsanex.CalvaVel.App.Constants;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    public class OpticalTerminalsViewModel : BaseViewModel
    {
        private readonly IFmsApiService _fmsApiService;
        private readonly IAuthenticationService _authenticationService;
        private readonly IRoutingService _routingService;
        /// <summary>
        /// Bound from the "Settings" section; supplies the minimum query length at which typing
        /// starts a search.
        /// </summary>
        private readonly AppConfiguration _configuration;
        private readonly IPreferences _preferences;
        private readonly INotificationService _notificationService;

        public Command SearchCommand { get; }
        public Command TextChangedCommand { get; }
        public Command NavigateToSearchHistoryItemCommand { get; set; }
        public Command SaveHistoryAndNavigateToTerminalDetailsCommand { get; set; }
        public Command CreateNewTerminalCommand { get; set; }
        /// <summary>
        /// Results are cleared and refilled in place rather than replaced, so the same instance
        /// stays bound to the view.
        /// </summary>
        public ObservableCollection<FmsOpticalDevice> OpticalTerminals { get; set; } = new ObservableCollection<FmsOpticalDevice>();

        /// <summary>
        /// These two counters are shared by overlapping SearchQueryChanged calls. Each call writes
        /// its query length before waiting, so a later keystroke overwrites the value and an
        /// earlier call that is still waiting can tell it has been superseded.
        /// </summary>
        private int _currentNumberOfCharsInSearch = 0;
        private int _numberOfCharsInSearchBeforeDelay = 0;
        private string _terminalsSearchQuery = string.Empty;
        private bool _showTerminalSearchMessage;
        private string _terminalSearchMessage = string.Empty;
        /// <summary>
        /// Starts as an empty array so the binding has a value before saved history is loaded.
        /// </summary>
        private SearchHistoryItem[] _opticalDevicesHistory = Array.Empty<SearchHistoryItem>();
        private bool _loadingOpticalTerminals;
        private bool _isRefreshingHistory = false;

        public OpticalTerminalsViewModel(IFmsApiService fmsApiService, IAuthenticationService authenticationService,
            IRoutingService routingService, IConnectivityService connectivityService, IConfiguration configuration,
            IPreferences preferences, INotificationService notificationService, IMessenger messenger) : base(connectivityService)
        {
            Title = Localization.FORM_SEARCH;
            _fmsApiService = fmsApiService ?? throw new ArgumentNullException(nameof(fmsApiService));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            _routingService = routingService ?? throw new ArgumentNullException(nameof(routingService));
            // GetRequiredSection throws when the "Settings" section is missing, so construction
            // fails at once instead of failing later on a settings read.
            _configuration = configuration.GetRequiredSection("Settings").Get<AppConfiguration>();
            _preferences = preferences ?? throw new ArgumentNullException(nameof(preferences));
            _notificationService = notificationService ?? throw new ArgumentNullException(nameof(notificationService));

            // Searching and opening history entries are enabled only while connected; the detail
            // and create commands are built without a predicate and stay enabled.
            SearchCommand = new Command<string>(async (query) => await Search(query), (query) => IsConnected);
            TextChangedCommand = new Command<string>(async (query) => await SearchQueryChanged(query), (query) => IsConnected);
            NavigateToSearchHistoryItemCommand = new Command<SearchHistoryItem>(async (item) => await NavigateToSearchHistoryItem(item), (item) => IsConnected);
            SaveHistoryAndNavigateToTerminalDetailsCommand = new Command<FmsOpticalDevice>(async (item) => await NavigateToTerminalDetails(item));
            CreateNewTerminalCommand = new Command(async () => await CreateNewTerminal());

            // A terminal created from the search flow goes to the top of the history, as if it had
            // been opened from the results.
            messenger.Register<TerminalCreatedFromSearchPageMessage<CreateOpticalTerminalViewModel>>(this, async (sender, message) =>
            {
                AddTerminalToSearchHistory(message.Value);
            });

            messenger.Register<LoggingOutMessage>(this, async (sender, message) =>
            {
                // Only the query text is cleared on logout; the results and the saved history are
                // left as they are.
                TerminalsSearchQuery = string.Empty;
            });

            // Saved history is loaded once here; later changes go through GetSearchHistory and
            // SaveSearchHistory.
            if (_preferences.ContainsKey(PreferencesKeys.TerminalsSearchHistoryKey))
            {
                var jsonTerminalsSearchHistory = _preferences.Get(PreferencesKeys.TerminalsSearchHistoryKey, string.Empty);
                OpticalTerminalsHistory = JsonConvert.DeserializeObject<SearchHistoryItem[]>(jsonTerminalsSearchHistory);
            }
        }

        public string TerminalsSearchQuery
        {
            get => _terminalsSearchQuery;
            set => SetProperty(ref _terminalsSearchQuery, value);
        }

        public bool ShowTerminalSearchMessage
        {
            get { return _showTerminalSearchMessage; }
            set { SetProperty(ref _showTerminalSearchMessage, value); }
        }

        public string TerminalSearchMessage
        {
            get { return _terminalSearchMessage; }
            set { SetProperty(ref _terminalSearchMessage, value); }
        }

        public bool LoadingOpticalTerminals
        {
            get { return _loadingOpticalTerminals; }
            set { SetProperty(ref _loadingOpticalTerminals, value); }
        }

        public bool IsRefreshingHistory
        {
            get => _isRefreshingHistory;
            set => SetProperty(ref _isRefreshingHistory, value);
        }

        public SearchHistoryItem[] OpticalTerminalsHistory
        {
            get { return _opticalDevicesHistory; }
            set { SetProperty(ref _opticalDevicesHistory, value); }
        }

        /// <summary>
        /// Debounces typing by comparing the length this call recorded with the shared field after
        /// 600 ms. For example, typing "abc" and then "abcd" within 600 ms sets the field to 3 and
        /// then to 4. The first call wakes, compares 3 with 4 and returns, so only the "abcd" call
        /// searches.
        /// </summary>
        async Task SearchQueryChanged(string query)
        {
            if (query.Length >= _configuration.NumberOfCharsForRouteSearch)
            {
                _numberOfCharsInSearchBeforeDelay = query.Length;
                await Task.Delay(600);
                _currentNumberOfCharsInSearch = query.Length;

                if (_currentNumberOfCharsInSearch != _numberOfCharsInSearchBeforeDelay)
                    return;

                // The counters are reset before searching, so a call whose wait ends after this
                // one compares against zero and returns.
                _currentNumberOfCharsInSearch = 0;
                _numberOfCharsInSearchBeforeDelay = 0;
                await Search(query);
            }
            else
            {
                // Resetting the counters to zero also makes any call still waiting find a mismatch
                // and skip its search.
                _currentNumberOfCharsInSearch = 0;
                _numberOfCharsInSearchBeforeDelay = 0;
                ShowTerminalSearchMessage = false;
                TerminalSearchMessage = string.Empty;
                OpticalTerminals.Clear();
            }
        }

        /// <summary>
        /// Used by the search command and by the debouncer. IsBusy lets only one search run at a
        /// time: a call made while another is running returns at once and is not queued. The
        /// finally block also runs on the early returns for an empty query or a missing token, so
        /// IsBusy and LoadingOpticalTerminals are reset in every case.
        /// </summary>
        public async Task Search(string query)
        {
            if (IsBusy || !IsConnected)
                return;

            IsBusy = true;

            try
            {
                if (string.IsNullOrEmpty(query))
                {
                    ShowTerminalSearchMessage = false;
                    return;
                }

                // Old matches are removed before the request so they do not show while loading.
                // The message area is made visible with empty text while the request is loading.
                OpticalTerminals.Clear();
                TerminalSearchMessage = string.Empty;
                ShowTerminalSearchMessage = true;
                LoadingOpticalTerminals = true;

                var token = await _authenticationService.GetAccessToken();

                // Without an access token the user is sent to login and the results stay empty.
                if (string.IsNullOrEmpty(token))
                {
                    await _routingService.RedirectToLogin();
                    return;
                }

                var searchResult = await _fmsApiService.GetOpticalTerminalsAsync(token, query);

                // A null result counts as no matches, which leads to the no-terminals message.
                searchResult?.ForEach(terminal =>
                {
                    OpticalTerminals.Add(terminal);
                });

                TerminalSearchMessage = OpticalTerminals.Any() ? Localization.MSG_FOUND_IN_TERMINALS : Localization.MSG_NO_TERMINALS_FOUND;
            }
            catch (Exception)
            {
                // Any failure replaces the message with the general error; the results cleared
                // earlier stay empty.
                TerminalSearchMessage = Localization.EXCEPTION_GENERAL_MSG;
                return;
            }
            finally
            {
                IsBusy = false;
                LoadingOpticalTerminals = false;
            }
        }

        /// <summary>
        /// Navigation is started first and the history is recorded right after. The returned task
        /// is already complete, so awaiting this method does not wait for navigation to finish.
        /// </summary>
        private Task NavigateToTerminalDetails(FmsOpticalDevice terminal)
        {
            NavigateToOpticalTerminalAsync(terminal);
            AddTerminalToSearchHistory(terminal);
            return Task.CompletedTask;
        }

        private async Task CreateNewTerminal()
        {
            // Opens the create page with empty routeId and routeName parameters.
            await _routingService.GoToAsync("createOpticalTerminal",
                new Dictionary<string, object> { { "routeId", string.Empty },{"routeName",string.Empty} });
        }

        /// <summary>
        /// History entries hold only Id, Name and Description, so the full device is fetched again
        /// before navigating. A null response is treated as the terminal no longer existing, and
        /// the entry is removed with a toast instead.
        /// </summary>
        private async Task NavigateToSearchHistoryItem(SearchHistoryItem searchHistoryItem)
        {
            var token = await _authenticationService.GetAccessToken();

            if (string.IsNullOrEmpty(token))
            {
                await _routingService.RedirectToLogin();
                return;
            }

            var terminal = await _fmsApiService.GetOpticalDeviceAsync(token, searchHistoryItem.Id.ToString());

            if (terminal == null)
            {
                RemoveHistoryItemFromSearchHistory(searchHistoryItem);
            }
            else
            {
                await NavigateToTerminalDetails(terminal);
            }
        }

        /// <summary>
        /// Does the same lookup as NavigateToSearchHistoryItem but returns the refreshed device. It
        /// returns null when the token is missing or the device is gone.
        /// </summary>
        private async Task<FmsOpticalDevice?> UpdateSearchHistoryItem(SearchHistoryItem searchHistoryItem)
        {
            var token = await _authenticationService.GetAccessToken();

            if (string.IsNullOrEmpty(token))
            {
                await _routingService.RedirectToLogin();
                return null;
            }

            var terminal = await _fmsApiService.GetOpticalDeviceAsync(token, searchHistoryItem.Id.ToString());

            if (terminal == null)
            {
                RemoveHistoryItemFromSearchHistory(searchHistoryItem);
                return null;
            }
            else
            {
                NavigateToTerminalDetails(terminal);
                return terminal;
            }
        }

        private async Task NavigateToOpticalTerminalAsync(FmsOpticalDevice opticalTerminal)
        {
            // The whole device is passed to the details route as a JSON string in the
            // "opticalterminal" parameter. The search message is hidden before leaving the page.
            var parameter = JsonConvert.SerializeObject(opticalTerminal);
            ShowTerminalSearchMessage = false;
            await _routingService.GoToAsync("OpticalTerminalDetails", new Dictionary<string, object> { { "opticalterminal", parameter } });
        }

        /// <summary>
        /// Keeps the history newest-first, unique by Id and at most ten entries long. Example: with
        /// ten stored entries and a new Id, the last and oldest entry is dropped and the new one is
        /// inserted at index 0, leaving ten. If the Id is already stored, that entry is removed
        /// first, the count falls to nine and nothing else is dropped.
        /// </summary>
        private void AddTerminalToSearchHistory(FmsOpticalDevice terminal)
        {
            var searchHistory = GetSearchHistory();
            RemoveFromHistoryIfItemExists(terminal.Id, searchHistory);

            // The existing entry is removed before this cap check, so opening a terminal again
            // does not push out a different entry.
            if (searchHistory.Count >= 10)
            {
                searchHistory.RemoveAt(searchHistory.Count - 1);
            }

            searchHistory.Insert(0, new SearchHistoryItem { Id = terminal.Id, Name = terminal.Name, Description = terminal.Description?.ToString() });
            SaveSearchHistory(searchHistory);
            OpticalTerminalsHistory = searchHistory.ToArray();
        }

        private List<SearchHistoryItem> GetSearchHistory()
        {
            var searchHistory = new List<SearchHistoryItem>();

            if (_preferences.ContainsKey(PreferencesKeys.TerminalsSearchHistoryKey))
            {
                // JSON that deserializes to null falls back to the empty list, so callers always
                // get a non-null list.
                return JsonConvert.DeserializeObject<List<SearchHistoryItem>>(_preferences.Get(PreferencesKeys.TerminalsSearchHistoryKey, string.Empty)) ?? searchHistory;
            }

            return searchHistory;
        }

        private void SaveSearchHistory(List<SearchHistoryItem> searchHistory)
        {
            var jsonSearchHistory = JsonConvert.SerializeObject(searchHistory);
            _preferences.Set(PreferencesKeys.TerminalsSearchHistoryKey, jsonSearchHistory);
        }

        private static void RemoveFromHistoryIfItemExists(long terminalId, List<SearchHistoryItem> searchHistory)
        {
            // Only the first match is removed; AddTerminalToSearchHistory keeps Ids unique, so at
            // most one entry matches.
            var itemIndex = searchHistory.FindIndex(x => x.Id == terminalId);

            if (itemIndex != -1)
            {
                searchHistory.RemoveAt(itemIndex);
            }
        }

        /// <summary>
        /// Both callers use the default, so every removal here is announced with an error toast.
        /// </summary>
        private void RemoveHistoryItemFromSearchHistory(SearchHistoryItem searchHistoryItem, bool showNotification = true)
        {
            if (showNotification)
            {
                _notificationService.DisplayToast(Localization.MSG_TERMINAL_DOESNT_EXISTS_ANYMORE, ToastMessageType.Error);
            }

            var searchHistory = GetSearchHistory();
            RemoveFromHistoryIfItemExists(searchHistoryItem.Id, searchHistory);
            // The bound array is refreshed from the edited list first, and the list is then saved
            // to preferences.
            OpticalTerminalsHistory = searchHistory.ToArray();

            SaveSearchHistory(searchHistory);
        }

        [ExcludeFromCodeCoverage]
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            SearchCommand.ChangeCanExecute();
            TextChangedCommand.ChangeCanExecute();
            NavigateToSearchHistoryItemCommand.ChangeCanExecute();
            SaveHistoryAndNavigateToTerminalDetailsCommand.ChangeCanExecute();
            CreateNewTerminalCommand.ChangeCanExecute();
        }
    }
}
