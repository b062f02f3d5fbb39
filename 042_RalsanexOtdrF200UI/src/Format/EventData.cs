/*
 * Holds the cells of one table row as an ordered CellData collection, together with the Event the
 * row describes.
 */
namespace Ralsanex.Otdr.F200.UI.Format
{
  using System.Collections.ObjectModel;

  /// <summary>
  /// Summary description for EventData.
  /// </summary>
  public class EventData : Collection<CellData>
	{
    public EventData()
    {
    }

    public Event Event
    {
      get
      {
        return this.ev;
      }
      set
      {
        this.ev = value;
      }
    }

    private Event ev;
  }
}
