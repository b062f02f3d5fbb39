/*
 * Dictionary that adds a Type entry when it is constructed, remembers the formatting object it
 * came from, and keeps a list of source words that is created on the first add.
 * DisconnectSourceWords forwards the call to each listed word and does nothing if none were ever
 * added.
 */
using System;

internal abstract class PdfPageObject2 : PdfDictionary2, ISourced {
	private VisitableList sourceWords;
	private FormattingObject source;
	public abstract void makePDFObjects(PdfWriter rc, VisitableList objs);
	public void SetSource(FormattingObject value) {
		this.source = value;
	}
	public FormattingObject getSource() {
		return this.source;
	}
	public PdfPageObject2(int _number)
		: base(_number) {
		this.addEntry(PdfNames.Type, (PdfValue)PdfNames.Annotation);
	}
	public void AddSourceWord(SourceWord word) {
		if (this.sourceWords == null) {
			this.sourceWords = new VisitableList();
		}
		this.sourceWords.Add(word);
	}
	protected VisitableList GetSourceWords() {
		return this.sourceWords;
	}
	public void DisconnectSourceWords() {
		if (this.sourceWords != null) {
				foreach (SourceWord current in this.sourceWords) {
				current.disconnectSourceWordsFromParentPages();
			}
		}
	}
}
