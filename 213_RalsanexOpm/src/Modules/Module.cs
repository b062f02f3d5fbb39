using System;
using Ralsanex.Common.Models;
using SQLite;

namespace Ralsanex.Opm.Modules
{
    /// <summary>
    /// A known module stored directly as a SQLite row. The string Id is the primary key, so saving
    /// a module with an existing Id replaces that row rather than adding a new one.
    /// </summary>
    public class Module : BindableObject, IIdentity<string>
    {
        /// <summary>
        /// Gets the unique identifier of the module.
        /// </summary>
        [PrimaryKey]
        public string Id
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the name of the module.
        /// </summary>
        public string Name
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the model of the module.
        /// </summary>
        public string Model
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the serial number of the module.
        /// </summary>
        public string Serial
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the manufacturer of the module.
        /// </summary>
        public string Manufacturer
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the firmware version of the module.
        /// </summary>
        public string Firmware
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the hardware version of the module.
        /// </summary>
        public string Hardware
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the date and time of the last calibration.
        /// </summary>
        public DateTimeOffset? CalibrationDate
        {
            // Null means no calibration date is known.
            get => Get<DateTimeOffset?>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the timestamp of the module last connection.
        /// </summary>
        public DateTimeOffset? LastConnectionTimestamp
        {
            // Null until the module has been connected at least once and this timestamp is
            // recorded.
            get => Get<DateTimeOffset?>();
            set => Set(value);
        }
    }
}
