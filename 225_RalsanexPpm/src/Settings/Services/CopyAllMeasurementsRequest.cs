/*
 * Hub request carrying a measurement count, which the settings synchronization sends.
 */
using Ralsanex.Common.Messages;

namespace Ralsanex.Ppm.Settings.Services
{
    public class CopyAllMeasurementsRequest : AsyncRequest<object>
    {
        public int MeasurementsCount { get; set; }
    }
}
