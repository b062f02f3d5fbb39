/*
 * Exposes a single read-write MergeDetails flag for column visibility.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    public interface IColumnsVisibility
    {
        bool MergeDetails { get; set; }
    }
}
