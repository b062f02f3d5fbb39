/*
 * Marcello-backed store for MPC test config data models, kept in the "mpctestconfigs" collection
 * of mpc.dat and keyed by Id. Initialize must finish before reads, because it opens the base store
 * and then makes sure the default config exists. The default config has a fixed id, uses CIDM, is
 * not duplex, and covers seven wavelengths with the same power and loss limits.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using MarcelloDB.Platform;
using Ralsanex.Common.Persistence;
using Ralsanex.Common.Persistence.Marcello;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Mpc.TestConfigurations.Repositories
{
    internal class MpcTestConfigStore : MarcelloStoreBase<MpcTestConfigDataModel, Guid>, IMpcTestConfigStore
    {
        private const string TestConfigCollectionName = "mpctestconfigs";
        private const string DefaultTestConfigGuidString = "BA5EBA11-1234-5665-4321-600DCAFEBABE";

        /// <summary>
        /// The fixed string is parsed again on each access; the repository compares against it to
        /// detect the default config.
        /// </summary>
        internal static Guid DefaultTestConfigGuid => Guid.Parse(DefaultTestConfigGuidString);

        public MpcTestConfigStore(IPlatform platform, IStoreFileProvider storeFileProvider)
            : base(platform, storeFileProvider, "mpc.dat", TestConfigCollectionName,
                testConfig => testConfig.Id)
        {
        }

        /// <summary>
        /// The base store must be initialized before ReadById and Upsert can be used.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            await InsertDefaultTestConfigIfRequired();
        }

        private async Task InsertDefaultTestConfigIfRequired()
        {
            var defaultTestConfigGuid = DefaultTestConfigGuid;
            // The default is inserted only when missing, so changes made to it are not replaced on
            // later starts.
            if ((await ReadById(defaultTestConfigGuid)) == null)
            {
                await Upsert(GenerateDefaulTestConfig(defaultTestConfigGuid));
            }
        }

        private static MpcTestConfigDataModel GenerateDefaulTestConfig(Guid id)
        {
            return new MpcTestConfigDataModel
            {
                Id = id,
                Name = "Default",
                Description = "Custom Values",
                MeasurementType = MeasurementType.Cidm,
                IsDuplex = false,
                Wavelengths = new Collection<MpcThresholdsDataModel>
                {
                    GenerateThersholdsWithDefaultValue(850),
                    GenerateThersholdsWithDefaultValue(980),
                    GenerateThersholdsWithDefaultValue(1300),
                    GenerateThersholdsWithDefaultValue(1310),
                    GenerateThersholdsWithDefaultValue(1490),
                    GenerateThersholdsWithDefaultValue(1550),
                    GenerateThersholdsWithDefaultValue(1625)
                }
            };
        }

        /// <summary>
        /// Each default wavelength allows power from -45 to 15 and loss from 0 to 60.
        /// </summary>
        private static MpcThresholdsDataModel GenerateThersholdsWithDefaultValue(int wavelength)
        {
            return new MpcThresholdsDataModel
            {
                Wavelength = wavelength,
                MinPower = -45,
                MaxPower = 15,
                MinLoss = 0,
                MaxLoss = 60
            };
        }
    }
}
