namespace Ralsanex.Protocol.Client.Pattern
{
    // Declared nowhere; the component type names that ComponentTypeAttribute takes.
    public static class ClientComponentTypeName
    {
        public const string PatternType = "Pattern";
    }
}
