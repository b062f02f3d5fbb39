namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    /// <summary>
    /// Holds the short and the full name of a file to import.
    /// </summary>
    internal class FileDetails
    {
        /// <summary>
        /// fileName is the name shown in progress messages; fullFileName is the path used to read
        /// the file and check for duplicates.
        /// </summary>
        internal FileDetails(string fileName, string fullFileName)
        {
            FileName = fileName;
            FullFileName = fullFileName;
        }

        public string FileName { get; }

        public string FullFileName { get; }
    }
}
