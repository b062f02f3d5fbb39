/*
 * Wraps Shell navigation behind the shared MainPageShell.IsNavigating flag. Both GoToAsync
 * overloads drop calls while the flag is set, then set it, and navigate only when the target
 * differs from the current location. They clear it again only when they skip.
 */
using Newtonsoft.Json;
using Ralsanex.CalvaVel.App.Views;

namespace Ralsanex.CalvaVel.App.Services.RoutingService;

[ExcludeFromCodeCoverage]
public class ShellRoutingService : IRoutingService
{
    public async Task GoToAsync(string route)
    {
        if (MainPageShell.IsNavigating)
        {
            return;
        }

        MainPageShell.IsNavigating = true;

        // A skipped navigation must reset the flag here, or every later GoToAsync would return
        // early.
        if (!IsNavigatingToDifferentRoute(Shell.Current.CurrentState.Location.OriginalString, route))
        {
            MainPageShell.IsNavigating = false;
            return;
        };

        await Shell.Current.GoToAsync(route);
    }

    public async Task GoToAsync(string route, Dictionary<string, object> parameters)
    {
        if (MainPageShell.IsNavigating)
        {
            return;
        }

        MainPageShell.IsNavigating = true;

        if (!IsNavigatingToDifferentRoute(Shell.Current.CurrentState.Location.OriginalString, route))
        {
            MainPageShell.IsNavigating = false;
            return;
        };

        // append parameter to the route
        string mergedRoute = route + "?";
        // Strings go in as-is and other values as JSON, each escaped. For example, route Detail
        // with {id: 5} gives "Detail?id=5&", keeping the trailing ampersand.
        foreach (var (name, value) in parameters)
        {
            string preParam = name;
            object postParam = value is string ? $"{value}":JsonConvert.SerializeObject(value);
            var temp = $"{postParam}";
            string escapedValue = Uri.EscapeDataString(temp);
            mergedRoute += preParam + "=" +escapedValue+"&";
        }
        await Shell.Current.GoToAsync(mergedRoute); // use navigation stack (no clearing)
    }

    public Task GoBack() => Shell.Current.Navigation.PopAsync();

    public Task GoBackFromModal() => Shell.Current.Navigation.PopModalAsync();

    /// <summary>
    /// Goes to //Bootstrap directly, without reading or setting the navigation flag.
    /// </summary>
    public async Task RedirectToLogin()
    {
        Shell.Current.FlyoutIsPresented = false;
        await Shell.Current.GoToAsync("//Bootstrap");
    }

    /// <summary>
    /// This is a substring test: current "//Main/Settings" with target "Settings" counts as the
    /// same route, while "//Bootstrap" always counts as different.
    /// </summary>
    static bool IsNavigatingToDifferentRoute(string currentRoute, string targetRoute)
    {
        return targetRoute is "//Bootstrap" || !currentRoute.Contains(targetRoute);
    }
}
