namespace Ralsanex.ElvoNix.Pca.Converters
{
    /// <summary>
    /// Defines the interface for the PCA
    /// </summary>
    public interface IPcaTestConverter
    {
        /// <summary>
        /// Retrieves a comma-separated list of supported extensions
        /// </summary>
        string GetSupportedExtensions();

        /// <summary>
        /// Converts an external file format into a native PCA format
        /// </summary>
        void Convert(string inputFile, string outputFile);
    }
}
