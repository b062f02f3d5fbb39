/*
 * Sets up the running app. The constructor first resolves the diagnostics service, then loads the
 * XAML, sets the shell as the main page and records an init analytics event. OnStart starts App
 * Center once, applies the theme dictionaries and records a start event. ApplyTheme is static and
 * reads Application.Current, so it needs a created app before it is called.
 */
using Ralsanex.CalvaVel.App.Services;
using Ralsanex.CalvaVel.App.Services.AnalyticsService;
using Ralsanex.CalvaVel.App.Services.DiagnosticsService;
using Ralsanex.CalvaVel.App.Views;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.ApplicationModel;

namespace Ralsanex.CalvaVel.App
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class MauiApplication : Microsoft.Maui.Controls.Application
    {
        private IAnalyticsService _analyticsService;
        IDiagnosticsService diagnosticsService;

        public MauiApplication(IAnalyticsService analyticsService)
        {
            try
            {
                // Resolved before anything else so the catch can report failures from
                // InitializeComponent onward; if this call itself throws, the field stays null,
                // hence the null-conditional call below.
                diagnosticsService = ServiceHelper.GetService<IDiagnosticsService>();
                this.InitializeComponent();
                _analyticsService = analyticsService;
                MainPage = new MainPageShell();

                _analyticsService.Track(AnalyticsEvents.INITAPP.ToString());
            }
            catch (Exception ex)
            {
                diagnosticsService?.TrackError(ex);

                // Rethrows with the original stack, so construction still fails after the error is
                // reported.
                throw;
            }
        }

        protected override void OnStart()
        {
            StartAppCenter();
            ApplyTheme();

            _analyticsService.Track(AnalyticsEvents.STARTAPP.ToString());
        }

        public static void ApplyTheme()
        {
            // A static method has no injected fields, so the analytics service comes from the
            // service helper.
            var service = ServiceHelper.GetService<IAnalyticsService>();
            var mergedDictionaries = Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries;
            // Every theme other than Dark, including Unspecified, takes the light branch.
            if (AppInfo.RequestedTheme == AppTheme.Dark)
            {
                // Clearing first means repeated calls replace the dictionaries instead of stacking
                // them; both branches add in the same order, so only the theme dictionary differs.
                mergedDictionaries.Clear();
                mergedDictionaries.Add(new Resources.Styles.DarkTheme());
                mergedDictionaries.Add(new Resources.Styles.Colors());
                mergedDictionaries.Add(new Resources.Styles.Styles());

                service.Track(AnalyticsEvents.DARKMODETHEME.ToString());
            }
            else
            {
                mergedDictionaries.Clear();
                mergedDictionaries.Add(new Resources.Styles.LightTheme());
                mergedDictionaries.Add(new Resources.Styles.Colors());
                mergedDictionaries.Add(new Resources.Styles.Styles());

                service.Track(AnalyticsEvents.LIGHTMODETHEME.ToString());
            }
        }

        static void StartAppCenter()
        {
            // The Configured check keeps repeated OnStart calls from starting App Center twice.
            if (!AppCenter.Configured)
            {
                AppCenter.Start("android=<android-app-secret>;ios=<ios-app-secret>", typeof(Analytics), typeof(Crashes));
            }
        }
    }
}
