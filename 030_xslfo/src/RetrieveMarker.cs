/// <summary>
/// An fo:retrieve-table-marker registered with a table header or footer. Its properties
/// (retrieve-class-name, retrieve-position-within-table, retrieve-boundary-within-table) are read
/// through the usual property lookup; the insert position is the number of header or footer rows
/// that came before it, which is where the retrieved rows go.
/// </summary>
internal class RetrieveMarker : FormattingObject
{
	private int insertPosition;

	public RetrieveMarker(PdfWriter rc) : base(rc)
	{
	}

	public void SetInsertPosition(int rowsBefore)
	{
		insertPosition = rowsBefore < 0 ? 0 : rowsBefore;
	}

	public int GetInsertPosition()
	{
		return insertPosition;
	}
}
