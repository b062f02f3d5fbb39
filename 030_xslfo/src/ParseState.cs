/// <summary>
/// Mutable record of parse depth, index, and root and open flags.
/// </summary>
internal class ParseState {
    public int Depth;
    public bool IsRoot;
    public bool IsOpen;
    public int Index;
}
