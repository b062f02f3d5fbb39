/// <summary>
/// The TrueType 'kern' table: its subtables.
/// </summary>
internal class KernTable
{
    public int SubtableCount;
    public KernSubtable[] Subtables = new KernSubtable[0];
}
