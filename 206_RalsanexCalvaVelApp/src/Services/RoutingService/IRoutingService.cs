namespace Ralsanex.CalvaVel.App.Services.RoutingService;
/// <summary>
/// CalvaVel's routing service 
/// </summary>
public interface IRoutingService
{
    /// <summary>
    /// Go back to previous route 
    /// </summary>
    /// <returns></returns>
    Task GoBack();
    /// <summary>
    /// Go another page asynchronus with the given route
    /// </summary>
    /// <param name="route">route to go</param>
    /// <returns></returns>
    Task GoToAsync(string route);
    /// <summary>
    /// Go another page asynchronus with the given route and parameters 
    /// </summary>
    /// <param name="route">route to go</param>
    /// <param name="parameters">Parameters to use</param>
    /// <returns></returns>
    Task GoToAsync(string route, Dictionary<string, object> parameters);
    /// <summary>
    /// Go back to previous page coming from a modal.
    /// </summary>
    /// <returns></returns>
    Task GoBackFromModal();

    /// <summary>
    /// Redirect the user to the login page. User then is asked to authenticate. 
    /// </summary>
    Task RedirectToLogin();
}
