using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// What the save-as dialog chose: folder, extension, the identifiers or custom text that name the
    /// files and their separator, and the answers to its messages.
    /// </summary>
    public class SaveOptions
    {
        public string FilePath { get; set; }
        public string FileExtension { get; set; }
        public string Separator { get; set; }
        public string CustomText { get; set; }
        public bool UseDocumentation { get; set; }
        public List<string> Identifiers { get; set; } = new List<string>();
        public string ErrorMessageText { get; set; }
        public string MessageConfirmationText { get; set; }
    }
}
