using System.Collections;
using Ralsanex.Protocol.Design.Sui;
using Xunit;

namespace Sui.Tests
{
	/// <summary>230's tab list as the panel configuration dialog edits it.</summary>
	public class PageFolderTests
	{
		[Fact]
		public void ATabMovedDownAndThenDeletedIsTheOneRemoved()
		{
			PageFolderCollection tabs = new PageFolderCollection();
			tabs.Add(0, null, "A", null);
			tabs.Add(1, null, "B", null);
			tabs.SwitchArrayElement(1, 0);
			tabs.RemoveAt(0);
			Assert.Equal("A", tabs.GetPageFolderTitle(0));
		}
	}
}
