namespace Ralsanex.CalvaVel.App.Providers.UtilityProvider;
/// <summary>
/// Platform helpers that have no better home.
/// </summary>
public interface IHelperProvider
{
    /// <summary>
    /// Check if the current device's languages can be identified by <see
    ///  cref="CultureInfo.GetCultureInfo(string)"/>.
    /// </summary>
    /// <returns></returns>
    public bool HasLangaugeSupport();
}
