using Ralsanex.Kernos.Properties;

namespace Ralsanex.Kernos
{
    /// <summary>
    /// Provides access to the localized exception message strings of Ralsanex.Kernos.
    /// </summary>
    public static class ExceptionMessage
    {
        public static string GetString(string name)
        {
            // Resolves the key against the current UI culture of the calling thread, so the same
            // key can yield different text per thread.
            return Resources.ResourceManager.GetString(name);
        }
    }
}
