using Ralsanex.Kernos;
using Ralsanex.Otdr.F200.UI.Format;

namespace Ralsanex.Otdr.F200.UI
{
    /// <summary>
    /// The units the event table's column titles show: an attenuation is given per unit of the
    /// distance unit the user picked in the setup (dB per km, kft or mi).
    /// </summary>
    internal static class DisplayUnits
    {
        public static Unit Attenuation
        {
            get { return Format.OtdrFormatter.DistanceUnit; }
        }
    }
}
