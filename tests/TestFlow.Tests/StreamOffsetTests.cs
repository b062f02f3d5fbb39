using System;
using System.IO;
using Ralsanex.TestFlow.Persistency;
using Xunit;

namespace TestFlow.Tests
{
    /// <summary>
    /// The position reached in a job's server queue, kept between sessions.
    /// </summary>
    public class StreamOffsetTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "TestFlowTests", Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_folder))
            {
                Directory.Delete(m_folder, true);
            }
        }

        [Fact]
        public void OffsetIsKeptOnDiskOnlyWhereItsFolderExists()
        {
            Directory.CreateDirectory(m_folder);
            var file = Path.Combine(m_folder, "offset.json");
            Assert.True(new OffSetManager(file).SaveOffSet(42));
            Assert.Equal(42, new OffSetManager(file).CurrentTopicOffset.Offset);

            var missing = Path.Combine(m_folder, "missing", "offset.json");
            var manager = new OffSetManager(missing);
            Assert.True(manager.SaveOffSet(7));
            Assert.Equal(7, manager.CurrentTopicOffset.Offset);
            Assert.False(File.Exists(missing));
            Assert.Null(new OffSetManager(missing).CurrentTopicOffset.Offset);
        }
    }
}
