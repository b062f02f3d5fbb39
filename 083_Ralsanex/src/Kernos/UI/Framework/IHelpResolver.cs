namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Where the application's help file is.
    /// </summary>
    public interface IHelpResolver
    {
        string HelpFile { get; }
    }
}
