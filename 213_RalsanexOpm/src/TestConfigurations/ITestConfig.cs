using System;
using Ralsanex.Opm.Measurements;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Ralsanex.Opm.TestConfigurations
{
    /// <summary>
    /// Represents a base interface for any Configuration aleady pushed once through configuration service -> will run 100% on-device including results
    /// </summary>
    public interface ITestConfig : INotifyPropertyChanged
    {
        /// <summary>
        /// Identity used by the repository to fetch a setup again, so it must stay fixed once
        /// assigned.
        /// </summary>
        Guid Id { get; }
        string Name { get; set; }
        string Description { get; set; }
        MeasurementType MeasurementType { get; set; }
        /// <summary>
        /// Kind of device stored as a string so serialized setups can be read back without relying
        /// on a runtime type.
        /// </summary>
        string DeviceType { get; } //used for seriailzation/ deserialization - can't use type
        bool IsDefault { get; }
        bool IsEditable { get; }
        bool IsConfiguredForUpstream { get; }
        Task Save();
        Task Delete();
    }
}
