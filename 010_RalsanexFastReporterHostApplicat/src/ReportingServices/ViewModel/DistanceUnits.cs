using Ralsanex.Kernos;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices.ViewModel
{
    /// <summary>
    /// The distance units a report shows, by the value of the application's distance unit (Kernos.Unit).
    /// </summary>
    internal enum DistanceUnits
    {
        km = Unit.Kilometer,
        m = Unit.Meter,
        mi = Unit.Mile,
        ft = Unit.Feet,
        kft = Unit.Kilofoot
    }
}
