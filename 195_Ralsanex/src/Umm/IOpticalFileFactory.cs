using System;

namespace Ralsanex.Umm
{
    /// <summary>
    /// OpticalFile factory.
    /// </summary>
    internal interface IOpticalFileFactory
    {
        /// <summary>
        /// Sets the resource uri.
        /// </summary>
        /// <param name="pUri"></param>
        void SetUri(Uri pUri);

        /// <summary>
        /// Sets the file path.
        /// </summary>
        /// <param name="pFilePath"></param>
        void SetFilePath(String pFilePath);

        /// <summary>
        /// Creates a new empty optical file.
        /// </summary>
        /// <returns>New instance of empty optical file.</returns>
        IOpticalFile CreateOpticalFile();

        /// <summary>
        /// Saves the file.
        /// </summary>
        /// <param name="pFile">The file to save.</param>
        /// <returns>true if the file is saved, false otherwise.</returns>
        bool SaveOpticalFile(IOpticalFile pFile);
    }

    /// <summary>
    /// Members have implicit values starting at Other = 0, which is also the default; inserting or
    /// reordering members changes the numbers of every later member.
    /// </summary>
    internal enum FileFormat
    {
        /// <summary>
        /// Being 0, Other is what an unset FileFormat field holds.
        /// </summary>
        Other,

        OLTSX,

        OLTS,

        /// <summary>
        /// Second generation of OLTS.
        /// </summary>
        OLTS2,

        HHDT,

        DAT,

        PMV,

        PPM
    }
}
