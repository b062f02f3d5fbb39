/*
 * A two-value enum: FilesWindow is 0 and MeasurementsWindow is 1, by declaration order.
 */
namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    internal enum ApplySortingBy
    {
        FilesWindow,
        MeasurementsWindow
    }
}
