/// <summary>
/// Plain holder of five public fields with no behaviour of its own.
/// </summary>
internal class HorizontalMetrics
{
	public bool Flag;

	public int Span;

	public int StartColumn;

	public int EndColumn;

	public int Offset;

	public HorizontalMetrics()
	{
	}
}
