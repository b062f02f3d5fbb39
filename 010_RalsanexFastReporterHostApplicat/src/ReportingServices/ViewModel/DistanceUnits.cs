using Ralsanex.Kernos;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices.ViewModel
{
    /// <summary>
    /// The distance units a report shows, by the value of the application's distance unit (Kernos.Unit).
    /// </summary>
    internal enum DistanceUnits
    {
        km = Unit.km,
        m = Unit.m,
        mi = Unit.mi,
        ft = Unit.ft,
        kft = Unit.kft
    }
}
