using System.Resources;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// Exception message texts of this assembly (ExceptionMessage.resx), read by Messages.
    /// </summary>
    internal static class ExceptionMessage
    {
        private static readonly ResourceManager resourceManager =
            new ResourceManager("Ralsanex.Kernos.Platform.ExceptionMessage", typeof(ExceptionMessage).Assembly);

        internal static string GetString(string name)
        {
            return resourceManager.GetString(name);
        }
    }
}
