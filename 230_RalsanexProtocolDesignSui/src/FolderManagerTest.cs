namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Folder manager of a test top folder: the test's number and the path of its data in the test document.
	/// </summary>
	public class FolderManagerTest : FolderManagerBase
	{
		private string m_dataPath;
		private int m_testNumber;

		public FolderManagerTest(TopFolder topFolder, string dataPath, int testNumber) : base(topFolder)
		{
			m_dataPath = dataPath;
			m_testNumber = testNumber;
		}

		public string DataPath
		{
			get { return m_dataPath; }
		}

		public int TestNumber
		{
			get { return m_testNumber; }
		}
	}
}
