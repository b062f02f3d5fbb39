/// <summary>
/// Holds one cmap encoding record's platform, encoding and subtable-format numbers plus its
/// absolute offset, and formats all but the subtable format as a one-line debug string.
/// </summary>
internal class CMapEncodingRecord {
    public int platformId;
    public int encodingId;
    public int subtableFormat;
    public int absoluteOffset;
    public string ToDebugString() {
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        text.Append("CMapEncoding absoluteOffset=").Append(absoluteOffset).Append(" platform=").Append(platformId).Append(" encodingID=").Append(encodingId).Append("\n");
        return text.ToString();
    }
    public CMapEncodingRecord() {
    }
}
