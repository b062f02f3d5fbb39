/*
 * Names two extension loading sources with fixed values zero and one.
 */
namespace Ralsanex.Kernos.Framework.Core
{
    public enum AutoApplicationExtensionLoadingSource
    {
        Registry = 0,
        Custom = 1,
    }
}
