/*
 * Loads and saves a TestConfigModel as XML at one fixed file path through XmlStorage, and prepares
 * the serializer when the repository is built.
 */
using System.IO;
using Ralsanex.Oltsx.Generics;

namespace Ralsanex.Oltsx
{
    public class TestConfigXmlRepository
    {
        private readonly string repoFilePath;

        public TestConfigXmlRepository(string repoFilePath)
        {
            XmlStorage<TestConfigModel>.PrepareXmlSerializer();
            this.repoFilePath = repoFilePath;
        }

        public TestConfigModel LoadModel()
        {
            return XmlStorage<TestConfigModel>.Load(repoFilePath);
        }

        public void SaveModel(TestConfigModel model, bool createDir)
        {
            // The parent directory is created only when createDir is set and the directory does
            // not exist yet.
            if (createDir)
            {
                var dir = Path.GetDirectoryName(repoFilePath);
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
            }
            XmlStorage<TestConfigModel>.Save(model, repoFilePath, true);
        }
    }
}
