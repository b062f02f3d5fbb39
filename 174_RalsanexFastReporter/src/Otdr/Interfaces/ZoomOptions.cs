/*
 * Lists graph zoom choices, with explicit values 0 through 3 fixing their numbers.
 */
namespace Ralsanex.FastReporter.Otdr.Interfaces
{
    public enum ZoomOptions
    {
        GraphFromApplication = 0,
        Graph100Percent = 1,
        GraphSelectedEventFromFile = 2,
        GraphManualZoomFromFile = 3
    }
}
