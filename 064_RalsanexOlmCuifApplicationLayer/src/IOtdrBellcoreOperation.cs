namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using System.Drawing;
    using Ralsanex.Kernos;
    using Ralsanex.Otdr;
    using static Ralsanex.Otdr.FileConverter;

    /// <summary>
    /// Holds the public interface for the OTDR Bellcore operation.
    /// </summary>
    internal interface IOtdrBellcoreOperation
    {
        /// <summary>
        /// Saves the bellcore data
        /// </summary>
        /// <param name="olmData">the OlmData</param>
        /// <param name="filename">the file name</param>
        /// <param name="otdrFormatter">the file format</param>
        /// <param name="errorMessage">the error message</param>
        /// <param name="overWriteExistingFile">whether to overwrite existing file.</param>
        /// returns operation status(true in case of success)
        bool Save(OlmData olmData, string filename, FileFormat otdrFormatter, out string errorMessage, bool overWriteExistingFile);

        /// <summary>
        /// Creates OTDR Graph.
        /// </summary>
        /// <param name="olmData">the OlmData</param>
        /// <param name="distanceUnit">distance unit</param>
        /// <returns>CreateOtdrGraph</returns>
        Bitmap CreateOtdrGraph(OlmData olmData, Unit distanceUnit);

        /// <summary>
        /// Gets a value indicating whether Otdr Graph is availabel or not.
        /// </summary>
        bool IsOtdrGraphAvailable { get; }

        /// <summary>
        /// Gets or sets a boolean the enable Save.
        /// </summary>
        bool CanSave { get; set; }
    }
}
