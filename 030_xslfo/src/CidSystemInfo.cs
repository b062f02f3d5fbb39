/// <summary>
/// Holds the registry, ordering and supplement of a CID system info entry and joins them with
/// hyphens, so the defaults give Adobe-UCS-0.
/// </summary>
internal class CidSystemInfo {
    public int Supplement;
    public string ToCidSystemInfoString() {
        return Registry + "-" + ordering + "-" + Supplement;
    }
    public string GetOrdering() {
        return ordering;
    }
    public static string Registry = "Adobe";
    private string ordering = "UCS";
    public CidSystemInfo() {
    }
}
