/*
 * Editable test config for the MPC-100. It adds a duplex flag, transmit and receive labels, and
 * per-wavelength thresholds to the shared TestConfig. It can be built empty from an id or from a
 * stored MpcTestConfigDataModel, and CreateDataModel turns it back into that model. Save and
 * Delete pass the object to the repository given at construction, so that repository owns
 * persistence. Equality compares base fields, thresholds in order, and the MPC-specific
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsanex.Common.Models;
using Ralsanex.Mpc.TestConfigurations.Repositories;
using Ralsanex.Opm.TestConfigurations;

namespace Ralsanex.Mpc.TestConfigurations
{
    public class MpcTestConfig : TestConfig, IMpcTestConfig
    {
        public const string DeviceTypeName = "MPC-100";

        private readonly IMpcTestConfigRepository _repository;

        /// <summary>
        /// A new config starts with no thresholds. Thresholds has no setter, so this list stays for
        /// the object's lifetime.
        /// </summary>
        public MpcTestConfig(Guid id, bool isDefault, IMpcTestConfigRepository repository) : base(id)
        {
            Thresholds = new List<MpcThresholds>();
            IsDefault = isDefault;

            _repository = repository;
        }

        public MpcTestConfig(MpcTestConfigDataModel testConfigData, bool isDefault,
            IMpcTestConfigRepository repository) : base(testConfigData)
        {
            IsDuplex = testConfigData.IsDuplex;
            TxLabel = testConfigData.TxLabel;
            RxLabel = testConfigData.RxLabel;
            // When the data model has no wavelength list, Thresholds starts as an empty list.
            if (testConfigData.Wavelengths != null)
            {
                // For example, stored wavelengths 850 and 1310 give two thresholds, whose
                // Wavelength values are 850 and 1310.
                Thresholds =
                    testConfigData.Wavelengths.Select(wavelength => new MpcThresholds(wavelength)).ToList();
            }
            else
            {
                Thresholds = new List<MpcThresholds>();
            }

            IsDefault = isDefault;

            _repository = repository;
        }

        public bool IsDuplex
        {
            get => Get<bool>(nameof(IsDuplex));
            // IsConfiguredForUpstream is derived from IsDuplex, so its name is passed to Set along
            // with IsDuplex's.
            set => Set(value, nameof(IsDuplex), nameof(IsConfiguredForUpstream));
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

        public IReadOnlyList<MpcThresholds> Thresholds { get; }

        public string DeviceType => DeviceTypeName;

        public bool IsDefault { get; }

        public bool IsEditable => IsDefault;

        public bool IsConfiguredForUpstream => IsDuplex;

        public System.Threading.Tasks.Task Save()
        {
            // The repository decides how the config is stored; here it turns the config back into
            // a data model through CreateDataModel.
            return _repository.Save(this);
        }

        public System.Threading.Tasks.Task Delete()
        {
            return _repository.Delete(this);
        }

        /// <summary>
        /// Builds a new data model each time. Each threshold's null limits are written as NaN, and
        /// FillDataModel then copies the base TestConfig fields.
        /// </summary>
        public MpcTestConfigDataModel CreateDataModel()
        {
            var testConfigData = new MpcTestConfigDataModel
            {
                IsDuplex = IsDuplex,
                TxLabel = TxLabel,
                RxLabel = RxLabel,
                Wavelengths = new Collection<MpcThresholdsDataModel>(Thresholds
                    .Select(wavelength => wavelength.CreateDataModel())
                    .ToList())
            };

            FillDataModel(testConfigData);
            return testConfigData;
        }

        public override bool Equals(object testConfig)
        {
            // Thresholds.SequenceEqual uses MpcThresholds.Equals pairwise, so the same thresholds
            // in a different order count as unequal.
            return testConfig is IMpcTestConfig mpcTestConfig
                && base.Equals(testConfig)
                && Thresholds.SequenceEqual(mpcTestConfig.Thresholds)
                && IsDuplex == mpcTestConfig.IsDuplex
                && TxLabel == mpcTestConfig.TxLabel
                && RxLabel == mpcTestConfig.RxLabel
                && DeviceType == mpcTestConfig.DeviceType
                && IsDefault == mpcTestConfig.IsDefault
                && IsEditable == mpcTestConfig.IsEditable
                && IsConfiguredForUpstream == mpcTestConfig.IsConfiguredForUpstream;
        }

        /// <summary>
        /// The explicit ITestConfig members forward to the base class's members.
        /// </summary>
        Guid ITestConfig.Id => Id;

        string ITestConfig.Name
        {
            get => Name;
            set => Name = value;
        }

        string ITestConfig.Description
        {
            get => Description;
            set => Description = value;
        }

        Ralsanex.Opm.Measurements.MeasurementType ITestConfig.MeasurementType
        {
            get => MeasurementType;
            set => MeasurementType = value;
        }
    }
}
