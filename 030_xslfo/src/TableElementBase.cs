/// <summary>
/// Base for helpers that work on a table.
/// </summary>
internal abstract class TableElementBase
{
	protected PdfWriter renderContext;
	protected TableBlock table;

	/// <summary>
	/// Per the signatures, init is given the writer and table that resolve relies on, so it has to
	/// run first.
	/// </summary>
	public abstract void resolve();

	public abstract void init(PdfWriter rc, TableBlock table);

	protected TableElementBase()
	{
	}
}	// class //
