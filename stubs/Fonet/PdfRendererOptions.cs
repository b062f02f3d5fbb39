// Stand-in for the FO.NET library (not served): the PDF renderer options 241 sets. The stand-in writes the author
// and subject into the document information; it embeds no fonts (Helvetica, a standard font) and encrypts nothing,
// so the owner password and the modify flag are kept but not applied.
namespace Fonet.Render.Pdf
{
    public enum FontType { Link, Embed, Subset }

    public class PdfRendererOptions
    {
        public FontType FontType { get; set; }
        public bool UseEmbeddedFonts { get; set; }
        public bool UseSystemFonts { get; set; }
        public bool Kerning { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public bool EnableModify { get; set; } = true;
        public string OwnerPassword { get; set; }
    }
}
