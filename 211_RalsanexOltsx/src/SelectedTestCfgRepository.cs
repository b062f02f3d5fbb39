/*
 * Loads and saves the selected-configuration model at one fixed file path through
 * BinaryRepository.
 */
namespace Ralsanex.Oltsx
{
    public class SelectedTestCfgRepository : BinaryRepository<SelectedTestCfgModel>
    {
        private readonly string _repoFilePath;

        public SelectedTestCfgRepository(string repoFilePath)
        {
            _repoFilePath = repoFilePath;
        }

        #region Binary serialization/deserialization

        /// <summary>
        /// Throws FileNotFoundException until the file has been saved once. SaveModel always asks
        /// for the directory to be created.
        /// </summary>
        public SelectedTestCfgModel LoadModel()
        {
            return LoadData(_repoFilePath);
        }

        public void SaveModel(SelectedTestCfgModel model)
        {
            SaveData(model, _repoFilePath, true);
        }

        #endregion
    }
}
