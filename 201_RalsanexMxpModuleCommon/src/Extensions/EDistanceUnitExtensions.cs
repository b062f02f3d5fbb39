using Ralsanex.Kernos;
using Ralsanex.Mxp.Module.Common.Summary;

namespace Ralsanex.Mxp.Module.Common.Extensions
{
    public static class EDistanceUnitExtensions
    {
        /// <summary>
        /// The Kernos unit of a distance unit (Services.GetDistanceUnit).
        /// </summary>
        public static Unit ToUnit(this EDistanceUnit unit)
        {
            return Services.GetDistanceUnit(unit);
        }
    }
}
