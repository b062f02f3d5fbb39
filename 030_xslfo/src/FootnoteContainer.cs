/// <summary>
/// An area that collects the footnotes of its descendants.
/// </summary>
internal interface FootnoteContainer {
    void addFootnote(SequencedBlock fnote);
}
