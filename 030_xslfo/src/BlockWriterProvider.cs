/// <summary>
/// Singleton object writer whose write method ignores the page and object it is given.
/// </summary>
internal class BlockWriterProvider : IObjectWriter
{
	private BlockWriterProvider()
	{
	}

	public static BlockWriterProvider Instance()
	{
		return instance;
	}

	public void write(PdfPage page, object obj)
	{
	}

	private static BlockWriterProvider instance = new BlockWriterProvider();
}
