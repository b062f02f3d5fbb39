/*
 * An internal single-method contract whose implementers provide a parameterless, void SortData.
 */
namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    interface ISortData
    {
        void SortData();
    }
}
