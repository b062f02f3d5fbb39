/*
 * This enum has default internal access; Graph is 0 and WebPage is 1.
 */
namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    enum GraphWindowMode
    {
        Graph,
        WebPage
    }
}
