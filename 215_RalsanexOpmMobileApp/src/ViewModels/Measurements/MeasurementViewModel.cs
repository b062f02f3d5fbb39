/*
 * Base view model for one measurement: it exposes the measurement's timestamp in local time and
 * its verdict, and a delete command that hands the measurement to the app measurement service.
 * Subclasses can override Delete to add their own steps.
 */
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.Models.Measurements;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public abstract class MeasurementViewModel : ViewModelBase
    {
        private readonly IAppMeasurementService _appMeasurementService;

        public Measurement Measurement { get; }
        public IAsyncCommand DeleteCommand { get; }
        
        protected MeasurementViewModel(IMessageHub hub, Measurement measurement, IAppMeasurementService appMeasurementService) : base(hub)
        {
            Measurement = measurement;
            _appMeasurementService = appMeasurementService;
            DeleteCommand = new AsyncCommand(Delete);
        }

        /// <summary>
        /// LocalDateTime converts the stored offset-bearing timestamp to the device's time zone.
        /// </summary>
        public System.DateTime Timestamp => Measurement.Timestamp.LocalDateTime;

        public Verdict Status => Measurement.Verdict;

        /// <summary>
        /// DeleteCommand wraps this method.
        /// </summary>
        protected virtual async Task Delete()
        {
            await _appMeasurementService.Delete(Measurement);
        }
    }
}
