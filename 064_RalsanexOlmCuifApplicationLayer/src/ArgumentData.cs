/*
 * Pairs an OlmData instance with a file name as a read-only bundle, with both values fixed at
 * construction and exposed only through getters.
 */
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView;


namespace Ralsanex.Olm.Cuif.ApplicationLayer
    {
    /// <summary>
    /// Extends OLM arguments for CUIF.
    /// </summary>
    internal class ArgumentData
        {
        #region Fields
        private OlmData olmData;
        private string fileName;
        #endregion Fields

        #region Properties
        public OlmData OLMData
            {
            get { return olmData; }
            }

        public string FileName
            {
            get { return fileName; }
            }
        #endregion Properties

        #region Constructor
        public ArgumentData(OlmData olmData, string fileName)
            {
            this.olmData = olmData;
            this.fileName = fileName;
            }

        /// <summary>
        /// Used when only a file name is available; OLMData then returns null, so readers must
        /// check it before use.
        /// </summary>
        public ArgumentData(string fileName)
            {
            this.fileName = fileName;
            this.olmData = null;
            }
        #endregion Constructor
        }
    }
