/// <summary>
/// Writes a list of references as PDF: prefix bytes, then each entry separated by a space, with
/// trailer bytes after index 12, 24 and so on (after the 13th, 25th entry), then suffix bytes.
/// Example: 30 entries put trailer bytes after indices 12 and 24.
/// </summary>
internal class EntryList : PdfValue {
  private VisitableList entries = new VisitableList();

  public void add(PdfIndirectRef entry) {
    entries.Add(entry);
  }

  public void add(PdfObjectReference entry) {
    entries.Add(entry);
  }

  public long GetEntryCount() {
    return entries.Count;
  }

  public override void writeAsPDF(PdfWriter rc) {
    rc.WritePrefixBytes();
    for(int i = 0; i < entries.Count; i++) {
      if(i > 0) {
        rc.WriteSpace();
      }
      IPdfWritable entry = (IPdfWritable) entries[i];
      entry.writeAsPDF(rc);
      if(i != 0 && i % 12 == 0) {
        rc.WriteTrailerBytes();
      }
    }
    rc.WriteSuffixBytes();
  }
}
