using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The host that applications are loaded into: the work context they run in.
    /// </summary>
    public interface IAvsApplicationManager
    {
        IWorkContext WorkContext { get; }
    }
}
