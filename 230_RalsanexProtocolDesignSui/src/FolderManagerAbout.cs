namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Folder manager of the About top folder, which shows its About page alone.
	/// </summary>
	public class FolderManagerAbout : FolderManagerBase
	{
		public FolderManagerAbout(TopFolder topFolder) : base(topFolder)
		{
		}
	}
}
