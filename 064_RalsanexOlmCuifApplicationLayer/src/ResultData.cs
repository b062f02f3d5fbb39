/*
 * Bundles the outcome of an operation into a read-only object: a message, a file name, optional
 * OlmData, whether the result was saved, and the OTDR save status with its error text. Each
 * constructor fills a different subset of these fields. Any field a constructor skips keeps its
 * default, which is false for the flags and null for the references.
 */
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
    {
    /// <summary>
    /// Extends OLM results for CUIF.
    /// </summary>
    internal class ResultData
        {
        #region Fields
        private string message;
        private string fileName;
        private OlmData olmData;
        private bool resultSaved;
        private bool otdrDataSaved;
        private string otdrErrorMessage;
        #endregion Fields

        #region Properties
        public bool ResultSaved
            {
            get { return resultSaved; }
            }

        public string Message
            {
            get { return message; }
            }

        public string FileName
            {
            get { return fileName; }
            }

        public OlmData OlmData
            {
            get { return olmData; }
            }

        public bool OtdrDataSaved
            {
            get { return otdrDataSaved; }
            }

        public string OtdrErrorMessage
            {
            get { return otdrErrorMessage; }
            }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// Leaves OlmData and OtdrErrorMessage null and OtdrDataSaved false.
        /// </summary>
        public ResultData(string message, string fileName, bool resultSaved)
            {
            this.message = message;
            this.fileName = fileName;
            this.resultSaved = resultSaved;
            }

        /// <summary>
        /// Chains to the three-argument constructor first, then adds the OlmData on top of those
        /// values.
        /// </summary>
        public ResultData(string message, string fileName, OlmData olmData, bool resultSaved)
            : this(message, fileName, resultSaved)
            {
            this.olmData = olmData;
            }

        /// <summary>
        /// Reports OTDR status without any OlmData, so OlmData returns null for objects built here.
        /// </summary>
        public ResultData(string message, string fileName, bool resultSaved, bool otdrDataSaved, string otdrErrorMessage)
            {
            this.message = message;
            this.fileName = fileName;
            this.resultSaved = resultSaved;
            this.otdrDataSaved = otdrDataSaved;
            this.otdrErrorMessage = otdrErrorMessage;
            }

        /// <summary>
        /// Takes no resultSaved argument, so ResultSaved reads false for every object built here,
        /// whatever the OTDR outcome.
        /// </summary>
        public ResultData(string message, string fileName, OlmData olmData, bool otdrDataSaved, string otdrErrorMessage)
            {
            this.message = message;
            this.fileName = fileName;
            this.olmData = olmData;
            this.otdrDataSaved = otdrDataSaved;
            this.otdrErrorMessage = otdrErrorMessage;
            }
        #endregion Constructor
        }
    }
