namespace Ralsanex.FastReporter.Common.UI.Controls.Forms
{
    using System.IO;

    /// <summary>
    /// The Artifact Class
    /// </summary>
    public class Artifact
    {
        /// <summary>
        /// Constructor for the Artifact Class
        /// </summary>
        /// <param name="selected">The Selected Artifact Type</param>
        /// <param name="filePath">The Path to the File</param>
        public Artifact(EArtifactType selected, string filePath)
        {
            // Only the last path segment is kept, and the file does not have to exist yet.
            var fileInfo = new FileInfo(filePath);
            Filename = fileInfo.Name;
            // Every '.' becomes '_', so "report.v2.pdf" gives "report_v2_pdf" and the extension is
            // no longer separated.
            FileOutputName = fileInfo.Name.Replace('.', '_');
            SelectedArtifact = selected;
        }

        /// <summary>
        /// Get the Selected Artifact Type
        /// </summary>
        public EArtifactType SelectedArtifact { get; }

        /// <summary>
        /// Get the Filename
        /// </summary>
        public string Filename { get; }

        /// <summary>
        /// Filename with every dot replaced by an underscore.
        /// </summary>
        public string FileOutputName { get; }

        /// <summary>
        /// Get the File Content
        /// </summary>
        /// <param name="fileName">The Filename</param>
        /// <returns>The File Content</returns>
        private static byte[] GetFileContent(string fileName)
        {
            // FileMode.Open throws if the file does not exist.
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                var content = new byte[stream.Length];

                // ReSharper disable once UnusedVariable
                var bytesRead = stream.Read(content, 0, System.Convert.ToInt32(stream.Length));

                stream.Flush();
                stream.Close();


                return content;
            }
        }
    }
}
