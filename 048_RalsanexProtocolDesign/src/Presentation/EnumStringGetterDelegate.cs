namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represents the handler that provides a display string for a specified enumeration
    /// </summary>
    public delegate string EnumStringGetterDelegate(string enumName);
}
