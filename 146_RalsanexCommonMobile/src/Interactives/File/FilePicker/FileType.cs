/*
 * Describes a file type by its Uti, MIME type and extension, and offers three fixed instances.
 */
namespace Ralsanex.Common.Mobile.Interactives.File.FilePicker
{
    public struct FileType
    {
        private FileType(string uti, string mimeType, string extension)
        {
            Uti = uti;
            MimeType = mimeType;
            Extension = extension;
        }

        public string Uti { get; }
        public string MimeType { get; }
        public string Extension { get; }

        /// <summary>
        /// The catch-all type has no extension, and each access builds a new value.
        /// </summary>
        public static FileType Global => new FileType("public.data", "file/*", null);
        public static FileType Ppmc => new FileType("com.dorlerex.ppmc", "application/ppmc", ".ppmc");
        public static FileType Mpcc => new FileType("com.dorlerex.mpcc", "application/mpcc", ".mpcc");
    }
}
