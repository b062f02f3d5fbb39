namespace Ralsanex.FastReporter.Common
{
    /// <summary>
    /// The logger the host's matching classes name by the alias ILogger; no member of it is called.
    /// </summary>
    public interface ILogger
    {
    }
}
