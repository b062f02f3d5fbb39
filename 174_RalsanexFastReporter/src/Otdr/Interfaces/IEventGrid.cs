/*
 * Reduces an event grid to one untyped data source that can be read and set.
 */
namespace Ralsanex.FastReporter.Otdr.Interfaces
{
    public interface IEventGrid
    {
        object DataSource { get; set; }
    }
}
