/*
 * Holds a resource's name, mime type, raw bytes, flags, priority, size and timing values, and two
 * other PDF names, plus a public PDF dictionary of properties. Most accessors just store or return
 * a field. Setting the resource name also rebuilds its PdfName, and each timeout setter also sets
 * a size value scaled by 1000.
 */
using System;

namespace xslfo {
class ExternalResource
{
	private int contentLength;
	private int fileSize;
	private int timeoutDuration;
	private int timeoutSeconds;
	private int priority;
	private int flags;
	private System.String resourceName;
	private System.String mimeType;
	private PdfName nameBytes;
	private PdfName nameBuffer;
	private byte[] dataBytes;
	private PdfName checksumBuffer;
	public PdfDictionary2 properties = new PdfDictionary2();
	virtual public void  SetNameBuffer(PdfName wpot)
	{
		this.nameBuffer = wpot;
	}
	virtual public PdfName GetNameBuffer()
	{
		return this.nameBuffer;
	}
	virtual public void  SetDataBytes(byte[] imgBuf)
	{
		dataBytes = imgBuf;
	}
	/// <summary>
	/// Keeps nameBytes in step with resourceName; assigning the field directly would leave
	/// GetNameBytes returning the old name.
	/// </summary>
	virtual public void  SetResourceName(System.String fpath)
	{
		this.resourceName = fpath;
		nameBytes = new PdfName(resourceName);
	}
	virtual public void  SetMimeType(System.String altText)
	{
		this.mimeType = altText;
	}
	virtual public System.String GetResourceName()
	{
		return this.resourceName;
	}
	virtual public int GetContentLength()
	{
		return this.contentLength;
	}
	virtual public int GetFileSize()
	{
		return this.fileSize;
	}
	virtual public int GetPriority()
	{
		return this.priority;
	}
	/// <summary>
	/// Also sets fileSize to the value times 1000, so 30 gives 30000. GetFileSize reflects
	/// whichever of this or SetFileSize ran last.
	/// </summary>
	virtual public void  SetTimeoutSeconds(int w100)
	{
		this.timeoutSeconds = w100;
		this.SetFileSize(w100 * 1000);
	}
	/// <summary>
	/// Likewise sets contentLength to the value times 1000, so 5 gives 5000.
	/// </summary>
	virtual public void  SetTimeoutDuration(int h100)
	{
		this.timeoutDuration = h100;
		this.SetContentLength(h100 * 1000);
	}
	virtual public void  SetFileSize(int w1000)
	{
		this.fileSize = w1000;
	}
	virtual public void  SetContentLength(int h1000)
	{
		this.contentLength = h1000;
	}
	/// <summary>
	/// Returns the value stored by SetTimeoutSeconds, while GetTimeoutSeconds returns the one
	/// stored by SetTimeoutDuration.
	/// </summary>
	virtual public int GetTimeoutMilliseconds()
	{
		return this.timeoutSeconds;
	}
	virtual public int GetTimeoutSeconds()
	{
		return this.timeoutDuration;
	}
	virtual public byte[] GetDataBytes()
	{
		return dataBytes;
	}
	virtual public void  SetChecksumBuffer(PdfName ctname)
	{
		checksumBuffer = ctname;
	}
	virtual public PdfName GetChecksumBuffer()
	{
		return checksumBuffer;
	}
	virtual public void  SetFlags(int w)
	{
		flags = w;
	}
	virtual public int GetFlags()
	{
		return flags;
	}
	virtual public void  SetPriority(int h)
	{
		priority = h;
	}
	virtual public PdfName GetNameBytes()
	{
		return this.nameBytes;
	}
}
}
