namespace Ralsanex.Kernos
{
	/// <summary>
	/// The text writer of the Kernos text formats; the OLTS certification classes (143) name it (MthTextWriter).
	/// </summary>
	public interface ITextWriter
	{
	}
}
