/*
 * A tab page identified by an ID that can refresh its own data.
 */
namespace Ralsanex.Kernos.UI.Plugin
{
    public interface ITabPage
    {
        string TabPageId { get; }
        void UpdateTabPageData();
    }
}
