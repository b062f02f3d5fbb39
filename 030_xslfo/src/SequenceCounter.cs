/// <summary>
/// Hands out consecutive integers, starting at 1, one per Next call.
/// </summary>
internal class SequenceCounter
{
  private int nextValue = 1;

  public int Next() { return nextValue++; }
}
