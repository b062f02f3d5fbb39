/// <summary>
/// Holds the cmap table offset, table count and encoding records, and builds a debug dump of one
/// header line followed by each record's line, writing no records when tables is null.
/// </summary>
internal class CMapHeader {
    public int offset;
    public int tableCount;
    public CMapEncodingRecord[] tables;
    public string ToDebugString() {
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        text.Append("CMap offset=").Append(offset).Append(" nTables=").Append(tableCount).Append("\n");
        for (int i = 0; tables != null && i < tableCount; i++) {
            text.Append(tables[i].ToDebugString());
        }
        return text.ToString();
    }
    public CMapHeader() {
    }
}
