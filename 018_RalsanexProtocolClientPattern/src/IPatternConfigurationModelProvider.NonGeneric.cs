namespace Ralsanex.Protocol.Client.Pattern
{
    // Declared nowhere; the non-generic base that IPatternConfigurationModelProvider<TCtrl> and the presentation model
    // publisher interface name; a model provider, as 052's report organizers hand it to the report section builder.
    public interface IPatternConfigurationModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
    }
}
