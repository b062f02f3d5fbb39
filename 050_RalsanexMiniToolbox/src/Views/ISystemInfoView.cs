/*
 * Contract for a view that exposes only a read-only string identifier.
 */
namespace Ralsanex.MiniToolbox.Views {
    public interface ISystemInfoView {
        string ViewId {
            get;
        }
    }
}
