/*
 * Settings for bidirectional file creation. Every string starts empty except the file-name type
 * and the supported documentation type, and original files are kept by default.
 */
namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public sealed class BidirectionalFileCreationSettings
    {
        public string IdentifierSeparator { get; set; } = string.Empty;
        public string AutoNameSuffix { get; set; } = string.Empty;
        public string AutoNamePrefix { get; set; } = string.Empty;
        public string FileNameType { get; set; } = "ABName";
        public string FileDirectory { get; set; } = string.Empty;
        public string DocumentationTypeSupported { get; set; } = "atobdocumentationsupported";
        public bool KeepOriginalFilesInProject { get; set; } = true;
    }
}
