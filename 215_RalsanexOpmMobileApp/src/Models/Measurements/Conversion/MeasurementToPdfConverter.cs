/*
 * Renders a measurement to HTML with its own GenerateHtml, then hands that HTML and the
 * measurement's Name to the HTML-to-PDF converter and returns the converter's string result.
 */
using System.Threading.Tasks;
using Ralsanex.Common.Mobile.Interactives.Pdf;
using Ralsanex.Opm.MobileApp.ViewModels.Measurements;

namespace Ralsanex.Opm.MobileApp.Models.Measurements.Conversion
{
    public class MeasurementToPdfConverter : IMeasurementToPdfConverter
    {
        private readonly IHtmlToPdfConverter _htmlToPdfConverter;

        public MeasurementToPdfConverter(IHtmlToPdfConverter htmlToPdfConverter)
        {
            _htmlToPdfConverter = htmlToPdfConverter;
        }



        public async Task<string> Convert(MeasurementModulePdf measurement)
        {
            var html = measurement.GenerateHtml();
            return await _htmlToPdfConverter.Convert(html, measurement.Name);
        }
    }
}
