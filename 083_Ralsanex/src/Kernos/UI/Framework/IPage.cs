using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A view that a page builder creates and hands the work context to.
    /// </summary>
    public interface IPage : IView
    {
        IWorkContext WorkContext { get; }
        ViewID ViewID { get; }
        void SetWorkContext(IWorkContext workContext);
    }
}
