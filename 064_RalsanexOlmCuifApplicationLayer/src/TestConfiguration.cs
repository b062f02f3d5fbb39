namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Test Configuration
    /// </summary>
    public class TestConfiguration
    {
        #region Private Members

        /// <summary>
        /// All values are plain strings with no parsing or validation here.
        /// </summary>
        private string fileName;
        private string identifiers;
        private string splitterRatios;

        #endregion

        #region "Public properties"

        /// <summary>
        /// Get/Set FileName
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Get/Set Test Configuration in the form of TestId:Sensitivity separated by ";"
        /// </summary>
        public string Identifers
        {
            get { return identifiers; }
            set { identifiers = value; }
        }

        /// <summary>
        /// Get/Set Spliiter Series ratios
        /// </summary>
        public string SplitterRatios
        {
            get { return splitterRatios; }
            set { splitterRatios = value; }
        }

        #endregion
    }
}
