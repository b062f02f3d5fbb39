/*
 * Dictionary whose body bytes collect in a memory stream that is created on the first write or
 * access. When the object is written, the content is encoded first, because encoding adds a Length
 * entry, and with compression a Filter entry, and both must be in the map before writeEntries
 * runs. By default, a stream that was never created, or was dropped by freeSpace, is written as a
 * plain dictionary with no stream section.
 */
using System.IO;

internal class PdfStream : PdfDictionary2 {
	protected System.IO.MemoryStream contentStream;
	public PdfStream(int number)
		: base(number) {
	}
	public System.IO.MemoryStream GetContentStream() {
		if (this.contentStream == null) {
			this.EnsureStream();
		}
		return this.contentStream;
	}
	public override void writeAsPDF(PdfWriter rc) {
		rc.WriteObjectStart(this.getNumber());
		byte[] bytes = null;
		if (!this.contentIsNull()) {
			bytes = this.EncodeContent((PdfDictionary2)this, this.contentStream);
		}
		rc.WriteSeparator();
		base.writeEntries(rc);
		rc.WriteAltSeparator();
		if (!this.contentIsNull()) {
			rc.WriteStreamKeyword();
			rc.WriteEncryptedBytes(this, bytes);
			rc.WriteEndStreamKeyword();
		}
		rc.WriteEndObject();
	}
	protected virtual bool contentIsNull() {
		return this.contentStream == null;
	}
	public void EnsureStream() {
		if (this.contentStream == null) {
			this.contentStream = new System.IO.MemoryStream();
		}
	}
	public void WriteBytes(byte[] data) {
		if (this.contentStream == null) {
			this.EnsureStream();
		}
		PdfStreamWriter.WriteBytes(this.contentStream, data);
	}
	public void WriteText(string text) {
		if (this.contentStream == null) {
			this.EnsureStream();
		}
		PdfStreamWriter.WriteString(this.contentStream, text);
	}
	protected byte[] EncodeContent(PdfDictionary2 dictionary, System.IO.MemoryStream stream) {
		if (!Page.IsCompressionEnabled()) {
			long length = 0L;
			if (stream != null) {
				length = stream.Length;
			}
			this.addEntry(PdfNames.Length, new PdfInteger(length));
			if (stream == null) {
				return null;
			}
			return stream.ToArray();
		} else {
			// Length records the compressed size, not the raw one: 1000 raw bytes that compress to
			// 300 give Length 300.
			byte[] array = FlateCompression.Compress(stream.ToArray());
			this.addEntry(PdfNames.Length, new PdfInteger(array.Length));
			this.addEntry(PdfNames.Filter, PdfNames.FlateDecode);
			return array;
		}
	}
	public override void freeSpace() {
		this.contentStream = null;
		base.freeSpace();
	}
}
