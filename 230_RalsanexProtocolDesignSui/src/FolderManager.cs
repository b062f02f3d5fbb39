namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Kinds of folder managers; the values are those of SuiBase.CommonTopFolderType.
	/// </summary>
	public abstract class FolderManager
	{
		public enum FolderType
		{
			FOLDER_MANAGER_TEST = 0,
			FOLDER_MANAGER_TOOL = 2,
			FOLDER_MANAGER_ABOUT = 3
		}
	}
}
