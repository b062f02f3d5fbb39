/*
 * Declares asynchronous conversion of a measurement's PDF model, yielding a string when the task
 * completes.
 */
using System.Threading.Tasks;
using Ralsanex.Opm.MobileApp.ViewModels.Measurements;

namespace Ralsanex.Opm.MobileApp.Models.Measurements.Conversion
{
    public interface IMeasurementToPdfConverter
    {
        Task<string> Convert(MeasurementModulePdf measurement);
    }
}
