namespace Ralsanex.Catalog.Otdr.Models.Identification
{
	/// <summary>
	/// The Id an identification list carries: the list of the next acquisition, or the list of the traces on screen.
	/// </summary>
	public enum ConfigListId
	{
		Next = 1,
		Current = 2
	}
}
