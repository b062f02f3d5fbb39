/*
 * Serializable form of an MPC test config. It holds the duplex flag, both labels and the
 * per-wavelength thresholds on top of the shared test config fields.
 */
using System.Collections.ObjectModel;
using Ralsanex.Opm.TestConfigurations;

namespace Ralsanex.Mpc.TestConfigurations
{
    public class MpcTestConfigDataModel : TestConfigDataModel
    {
        public bool IsDuplex
        {
            get => Get<bool>(nameof(IsDuplex));
            set => Set(value);
        }

        public string TxLabel
        {
            get => Get<string>(nameof(TxLabel));
            set => Set(value);
        }

        public string RxLabel
        {
            get => Get<string>(nameof(RxLabel));
            set => Set(value);
        }

        /// <summary>
        /// Wavelengths may be null, for example in imported JSON; MpcTestConfig then starts with an
        /// empty threshold list.
        /// </summary>
        public Collection<MpcThresholdsDataModel> Wavelengths
        {
            get => Get<Collection<MpcThresholdsDataModel>>(nameof(Wavelengths));
            set => Set(value);
        }
    }
}
