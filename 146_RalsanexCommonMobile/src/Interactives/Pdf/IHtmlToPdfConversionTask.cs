using System.Threading.Tasks;

namespace Ralsanex.Common.Mobile.Interactives.Pdf
{
    /// <summary>
    /// One platform conversion: writes the PDF of the HTML to pdfFilePath and returns the path of
    /// the file written.
    /// </summary>
    public interface IHtmlToPdfConversionTask
    {
        Task<string> Run(string html, string pdfFilePath);
    }
}
