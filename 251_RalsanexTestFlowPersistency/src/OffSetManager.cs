/*
 * Keeps one nullable offset, stored as JSON in a file. The constructor loads an existing file into
 * CurrentTopicOffset. SaveOffSet replaces that value and writes the file first when a path is set
 * and its directory exists. With no path, the offset lives only in memory.
 */
namespace Ralsanex.TestFlow.Persistency
{
    using System.IO;

    using Newtonsoft.Json;

    public class OffSetManager
    {
        private readonly string m_fileFullName;

        public OffSetManager(string fileFullName)
        {
            m_fileFullName = fileFullName;
            if (!string.IsNullOrEmpty(fileFullName) && File.Exists(fileFullName))
            {
                using (var sr = new StreamReader(m_fileFullName)) 
                {
                    var json = sr.ReadToEnd();
                    // A file holding JSON null deserializes to null, so it falls back to an empty
                    // TopicOffset.
                    CurrentTopicOffset = JsonConvert.DeserializeObject<TopicOffset>(json) ?? new TopicOffset();
                }                
            } 
            else
            {
                CurrentTopicOffset = new TopicOffset();
            }
        }

        public TopicOffset CurrentTopicOffset { get; private set; }

        public bool SaveOffSet(long? offSet)
        {
            var topicOffset = new TopicOffset { Offset = offSet };
            if (!string.IsNullOrEmpty(m_fileFullName))
            {
                var json = JsonConvert.SerializeObject(topicOffset);
                var dir = Path.GetDirectoryName(m_fileFullName);
                // A bare file name has no directory part and is written to the current directory.
                // A missing directory skips the write.
                if (string.IsNullOrEmpty(dir) || Directory.Exists(dir))
                {
                    WriteAllText(m_fileFullName, json);
                }
            }

            CurrentTopicOffset = topicOffset;
            return true;
        }

        private void WriteAllText(string path, string text)
        {
            using (var sw = File.CreateText(path))
            {
                sw.Write(text);
            }
        }
    }
}
