/*
 * Declares running a caller-supplied asynchronous measurement action and reporting completion
 * through IsCompleted.
 */
using System;
using System.Threading.Tasks;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public interface ITakeMeasurementViewModel
    {
        bool IsCompleted { get; }
    
        Task TakeMeasurement(Func<Task> takeMeasurementAction);
    }
}
