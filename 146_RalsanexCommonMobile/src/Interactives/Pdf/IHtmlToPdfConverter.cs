using System.Threading.Tasks;

namespace Ralsanex.Common.Mobile.Interactives.Pdf
{
    public interface IHtmlToPdfConverter
    {
        /// <summary>
        /// Renders the HTML into a temporary PDF file named after pdfFileName and returns its path.
        /// </summary>
        Task<string> Convert(string html, string pdfFileName);
    }
}
