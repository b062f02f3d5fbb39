/*
 * Loads and saves the test configuration model at one fixed path, leaving directory creation to
 * the caller's createDir flag.
 */
namespace Ralsanex.Oltsx
{
    public class TestConfigRepository : BinaryRepository<TestConfigModel>
    {
        private readonly string repoFilePath;

        public TestConfigRepository(string repoFilePath)
        {
            this.repoFilePath = repoFilePath;
        }

        #region Binary serialization/deserialization

        public TestConfigModel LoadModel()
        {
            return LoadData(repoFilePath);
        }

        public void SaveModel(TestConfigModel model, bool createDir)
        {
            SaveData(model, repoFilePath, createDir);
        }

        #endregion
    }
}
