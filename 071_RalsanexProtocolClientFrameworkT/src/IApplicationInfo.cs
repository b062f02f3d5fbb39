namespace Ralsanex.Protocol.Client.Framework.Types
{
    /// <summary>
    /// The information a client application runs with; the program context, the shell runner and
    /// its installer are typed on it, and the installer registers it in the container under its
    /// interfaces.
    /// </summary>
    public interface IApplicationInfo
    {
    }
}
