/*
 * Asks the FMS API to refresh a peak reference for the route, port and test setup passed in as
 * navigation query parameters. The request also carries the device location and identifiers.
 * RefreshAsync uses a timed CancellationTokenSource stored in the inherited
 * TestCancellationTokenSource property, and CancelRefresh cancels it through that same property.
 * CancelRefresh sets a flag first so the cancellation is not reported as an error. An API
 * measurement error is shown on the page, while gateway, timeout and other failures are shown as
 * toasts.
 */
using CommunityToolkit.Mvvm.Messaging;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services.AnalyticsService;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.DiagnosticsService;
using Ralsanex.CalvaVel.App.Services.FmsApiService;
using Ralsanex.CalvaVel.App.Services.NotificationService;
using Ralsanex.CalvaVel.App.Services.RoutingService;
using Microsoft.Extensions.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    /// <summary>
    /// Each attribute copies the named query parameter from the navigation route into the matching
    /// inherited property.
    /// </summary>
    [QueryProperty("RouteName", "routename")]
    [QueryProperty("RouteId", "routeid")]
    [QueryProperty("TestSetupId", "testsetupid")]
    [QueryProperty("PortId", "portid")]

    public class RefreshPeakReferenceViewModel : TestViewModel
    {
        private readonly IAnalyticsService _analyticsService;
        /// <summary>
        /// Tells a user cancel apart from a timeout, since both end in OperationCanceledException.
        /// </summary>
        private bool _refreshCancelledByUser;
        public Command RefreshCommand { get; }
        public Command CancelRefreshCommand { get; }


        public RefreshPeakReferenceViewModel(IAuthenticationService authenticationService,
            IFmsApiService fmsApiService,
            IGeolocation geolocationService,
            IConnectivityService connectivityService,
            INotificationService notificationService,
            IAnalyticsService analyticsService,
            IDiagnosticsService diagnosticsService,
            IConfiguration configuration,
            IRoutingService routingService,
            IMessenger messenger) : base(authenticationService, fmsApiService, geolocationService, connectivityService, diagnosticsService, notificationService, configuration, routingService, messenger)
        {
            _analyticsService = analyticsService;

            RefreshCommand = new Command(async () => await RefreshAsync(), () => IsConnected);
            CancelRefreshCommand = new Command(async () => await CancelRefresh());
        }

        private async Task RefreshAsync()
        {
            // Lets only one refresh run at a time; a second press while busy does nothing.
            if (IsBusy)
                return;

            IsBusy = true;
            _refreshCancelledByUser = false;
            CurrentStartTestButtonState = StartTestButtonState.Started;
            // The location is fetched before the timed source is created, so the time it takes
            // does not count toward the refresh timeout.
            var location = await GetLocationAsync();

            TryCancelTestCancellationTokenSource();

            // The timeout is set in seconds in configuration and used as milliseconds here; for
            // example, 30 becomes 30000 ms. After that the token is cancelled and the request ends
            // with OperationCanceledException. The using block disposes the source when the
            // refresh ends.
            using (TestCancellationTokenSource = new CancellationTokenSource(_configuration.RefreshPeakTimeoutSeconds * 1000))
            {
                try
                {
                    _analyticsService.Track(AnalyticsEvents.REFRESHREFERENCE.ToString());

                    var authToken = await _authenticationService.GetAccessToken();

                    if (string.IsNullOrEmpty(authToken))
                    {
                        // The finally block still runs after this return, so the button state and
                        // IsBusy are reset even when redirecting to login.
                        await _routingService.RedirectToLogin();
                        return;
                    }

                    var identifiers = await GetIdentifiers();

                    await _fmsApiService.RefreshPeakReferenceAsync(authToken, RouteId, PortId, TestSetupId, identifiers, location, TestCancellationTokenSource.Token);

                    _notificationService.DisplayToast(Localization.MSG_REFERENCE_REFRESHED, ToastMessageType.Success);
                }
                catch (Models.Exceptions.ResponseApiErrorException e)
                {
                    _diagnosticsService.TrackError(e, new Dictionary<string, string>()
                    {
                        {"RefreshAsync","Exception" },
                    });
                    // The null-conditional reads leave both fields null when the exception carries
                    // no MeasurementError.
                    MeasurementErrorMessageKey = e.MeasurementError?.ErrorMessageKey;
                    MeasurementErrorMessage = e.MeasurementError?.ErrorMessage;
                    DisplayMeasurementError = true;
                }
                catch (Exceptions.ConcurrencyException)
                {
                    _notificationService.DisplayToast(Localization.EXCEPTION_502_BAD_GATEWAY_MSG, ToastMessageType.Error, 10);
                }
                catch (OperationCanceledException)
                {
                    // Only a timeout shows a toast; a user cancel stays silent because
                    // CancelRefresh closes the modal anyway.
                    if (!_refreshCancelledByUser)
                        _notificationService.DisplayToast(Localization.EXCEPTION_GENERAL_MSG, ToastMessageType.Error, 10);
                }
                catch (Exception)
                {
                    _notificationService.DisplayToast(Localization.EXCEPTION_GENERAL_MSG, ToastMessageType.Error, 10);
                }
                finally
                {
                    CurrentStartTestButtonState = StartTestButtonState.Normal;
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Cancels only while a refresh is running, then closes the modal in either case.
        /// </summary>
        public async Task CancelRefresh()
        {
            if (IsBusy)
            {
                try
                {
                    // The flag is set before Cancel so that RefreshAsync's cancellation handler
                    // already sees it when the cancellation surfaces.
                    _refreshCancelledByUser = true;
                    TestCancellationTokenSource?.Cancel();
                }
                catch (ObjectDisposedException)
                {
                    //If testCancellationTokenSource.Dispose has already been called between the test 'if' statement and the call to Cancel,
                    //an exception ObjectDisposedException is thrown. It happens when user presses button Cancel very quickly after the app goes to foreground.
                }
            }
            await _routingService.GoBackFromModal();
        }

        [ExcludeFromCodeCoverage]
        protected override void ConnectivityChangeRefreshCanExecutes()
        {
            // Only RefreshCommand has a connectivity predicate; CancelRefreshCommand is always
            // enabled.
            RefreshCommand.ChangeCanExecute();
        }
    }
}
