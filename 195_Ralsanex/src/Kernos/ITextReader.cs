namespace Ralsanex.Kernos
{
	/// <summary>
	/// The text reader of the Kernos text formats; the OLTS certification classes (143) name it (MthTextReader).
	/// </summary>
	public interface ITextReader
	{
	}
}
