namespace Ralsanex.Protocol.Client.Pattern
{
    // Declared nowhere; the non-generic base that IPatternConfigurationModelProvider<TCtrl> and the presentation model
    // publisher interface name.
    public interface IPatternConfigurationModelProvider
    {
    }
}
