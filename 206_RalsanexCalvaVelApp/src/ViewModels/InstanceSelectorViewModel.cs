/*
 * Lets the user enter an instance key, validates it, and switches the app's endpoint to that key.
 * LoadEndpointsFromMemoryCommand reloads the saved key history into ItemsKeys and CurrentKey.
 * ValidateNewKeyCommand runs NewKey's rules and enables or disables ConnectCommand. Connect asks
 * the endpoints service to use the key. On success it saves the history, broadcasts the selection,
 * updates analytics and navigates to the bootstrap route; on failure it shows a message specific
 * to the failure result.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using Ralsanex.CalvaVel.App.Exceptions;
using Ralsanex.CalvaVel.App.Messages;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.AnalyticsService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.EndpointsService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Ralsanex.CalvaVel.App.ViewModels.Validation;
using MvvmHelpers;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    [QueryProperty("Cancelable", "cancelable")]
    public class InstanceSelectorViewModel : BaseViewModel
    {
        private readonly IEndpointsService endpointsService;
        private readonly IRoutingService routingService;

        private readonly IVersionTracking versionTracker;
        private readonly IAnalyticsService analyticsService;
        private readonly IMessenger messenger;
        private ObservableRangeCollection<string> itemsKeys = new ObservableRangeCollection<string>();
        private ValidatableObject<string> newKey = new ValidatableObject<string>();
        private string currentKey = string.Empty;
        private bool canConnect;
        private string cancelable = "false";
        private string appVersion;

        public ICommand LoadEndpointsFromMemoryCommand { get; }
        public ICommand ValidateNewKeyCommand { get; }
        public ICommand ConnectCommand { get; }

        public InstanceSelectorViewModel(IConnectivityService connectivityService,
                                         IEndpointsService endpointsService,
                                         IRoutingService routingService,
                                         IVersionTracking versionTracker,
                                         IAnalyticsService analyticsService,
                                         IMessenger messenger) : base(connectivityService)
        {
            this.endpointsService = endpointsService;
            this.routingService = routingService;
            this.versionTracker = versionTracker;
            this.analyticsService = analyticsService;
            this.messenger = messenger;
            LoadEndpointsFromMemoryCommand = new Command(LoadEndpointsFromMemory);
            ValidateNewKeyCommand = new Command(ValidateNewKey);
            // Enabled only while online and while NewKey has no validation error; ValidateNewKey
            // and Connect re-evaluate it after changing that error state.
            ConnectCommand = new Command(async () => await Connect(), () => IsConnected && !NewKey.HasError);

            Title = Localization.TITLE_INSTANCESELECTOR;

            // Read once, at construction.
            AppVersion = versionTracker.CurrentVersion;

            AddValidations();
        }

        public ObservableRangeCollection<string> ItemsKeys { get => itemsKeys; set => SetProperty(ref itemsKeys, value); }

        public ValidatableObject<string> NewKey { get => newKey; set => SetProperty(ref newKey, value); }

        public string CurrentKey { get => currentKey; set => SetProperty(ref currentKey, value); }

        public bool CanConnect { get => canConnect; set => SetProperty(ref canConnect, value); }

        /// <summary>
        /// Query values arrive URL-encoded, so the setter decodes them; for example, a%20b becomes
        /// a b.
        /// </summary>
        public string Cancelable { get => cancelable; set => SetProperty(ref cancelable, Uri.UnescapeDataString(value)); }

        public string AppVersion { get => appVersion; set => SetProperty(ref appVersion, value); }

        private void LoadEndpointsFromMemory()
        {
            endpointsService.LoadCatalogsHistory();
            RefreshEndpoints();
        }

        /// <summary>
        /// Refills the existing collection in place rather than replacing it, so bindings keep the
        /// same ItemsKeys instance.
        /// </summary>
        private void RefreshEndpoints()
        {
            ItemsKeys.Clear();
            ItemsKeys.AddRange(endpointsService.GetKeysHistory());

            CurrentKey = endpointsService.GetCurrentKey();
        }

        private void AddValidations()
        {
            // Both rules report the same message, so the user sees one invalid-endpoint text
            // whichever rule fails.
            NewKey.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Localization.ERR_INVALID_ENDPOINT
            });
            NewKey.Validations.Add(new CatalogKeyValidationRule<string>
            {
                ValidationMessage = Localization.ERR_INVALID_ENDPOINT,
            });
        }

        private void ValidateNewKey()
        {
            NewKey.Validate();
            CanConnect = !NewKey.HasError;
            ((Command)ConnectCommand).ChangeCanExecute();
        }

        private async Task Connect()
        {
            if (IsNotConnected)
                return;

            KeyUseResult keyUseResult = await endpointsService.Use(newKey?.Value);

            switch (keyUseResult)
            {
                // The history is saved before the selection message is sent and before navigating
                // to the absolute //Bootstrap route, which replaces the Shell navigation stack.
                case KeyUseResult.Success:

                    endpointsService.SaveCatalogsHistory();

                    messenger.Send(new EndpointSelectedMessage("endpointselected"));
                    await analyticsService.UpdateAnalyticsAsync();
                    // The tracked event includes the entered key.
                    analyticsService.Track(AnalyticsEvents.INSTANCECONNECTED.ToString(), new Dictionary<string, string> { { "KEY", newKey?.Value } });

                    await routingService.GoToAsync("//Bootstrap");
                    break;

                default:

                    // Any non-success result marks NewKey invalid with a result-specific message
                    // and disables ConnectCommand until the key is validated again.
                    if (newKey is not null)
                    {
                        newKey.Error = GetErrorMessageFromResult(keyUseResult);
                        newKey.HasError = true;
                        CanConnect = false;
                        ((Command)ConnectCommand).ChangeCanExecute();
                    }

                    break;
            }
        }

        /// <summary>
        /// Success is handled before this method is reached; any result without a case, Success
        /// included, yields the literal UNDEFINED.
        /// </summary>
        private static string GetErrorMessageFromResult(KeyUseResult result)
        {
            return result switch
            {
                KeyUseResult.Unauthorized => Localization.ERR_UNAUTHORIZED_CATALOG_API,
                KeyUseResult.NotFound => Localization.ERR_ENDPOINT_NOT_FOUND,
                KeyUseResult.HttpError => Localization.ERR_INTERNAL_SERVER_ERROR,
                KeyUseResult.AddToHistoryFailed => Localization.ERR_CATALOG_ADD_TO_HISTORY_FAILED,
                KeyUseResult.SerializationError => Localization.ERR_CATALOG_SERIALIZATION_FAILED,
                _ => "UNDEFINED",
            };
        }

        /// <summary>
        /// Only ConnectCommand depends on connectivity in this view model.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            ((Command)ConnectCommand).ChangeCanExecute();
        }
    }
}
