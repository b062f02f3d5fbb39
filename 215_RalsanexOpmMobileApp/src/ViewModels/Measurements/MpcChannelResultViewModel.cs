/*
 * Shows one MPC channel result under a name chosen by the caller: Tx, Rx or empty from the
 * factory. Its description combines that name with the wavelength in nanometres.
 */
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class MpcChannelResultViewModel : ChannelResultViewModel
    {
        public string Name { get; }

        public override string Description { get; }

        public MpcChannelResultViewModel(IChannelResult channelResult, string name) : base(channelResult)
        {
            Name = name;
            
            Description = BuildDescription(Name, channelResult.Wavelength);
        }

        /// <summary>
        /// MPC channels always show as active and carry no direction.
        /// </summary>
        public override bool ShowAsActive => true;
        public override Direction? Direction => null;

        /// <summary>
        /// For example, name Tx and wavelength 1310 give Tx, then the nanometre resource format
        /// applied to "1310" in parentheses.
        /// </summary>
        private static string BuildDescription(string name, int wavelength)
        {
            return $"{name} ({string.Format(AppResources.NanoMeterNumberFormat, wavelength.ToString())})";
        }
    }
}
