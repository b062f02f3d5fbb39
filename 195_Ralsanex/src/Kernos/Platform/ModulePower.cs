using System;
using Ralsanex.Kernos.IO.RalleLix;
using System.Security.Permissions;
using System.Security;

using De = Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// Contains information and configurations for the module power saving feature.
    /// </summary>
    internal class ModulePower
    {
        /// <summary>
        /// Fixed at construction; the power settings belong to this one module.
        /// </summary>
        private readonly Address address;

        /// <summary>
        /// These fields only store values locally; setting them does not send anything to the
        /// module.
        /// </summary>
        private TimeSpan dummyModulePowerDownDelay;
        private bool dummyModuleAutoPowerOn;

        /// <summary>
        /// Constructs a new instance of the ModulePower class.
        /// </summary>
        /// <param name="address">Specifies the module address.</param>
        public ModulePower(Address address)
        {
            this.address = address;
        }
        /// <summary>
        /// Gets the address of the module.
        /// </summary>
        public Address Address
        {
            get { return this.address; }
        }
        /// <summary>
        /// Gets or sets the module power down delay.
        /// </summary>
        public TimeSpan ModulePowerDownDelay
        {
            get { return this.InternalModulePowerDownDelay; }
            set { this.InternalModulePowerDownDelay = value; }
        }
        /// <summary>
        /// Gets or sets whether the module powers on automatically.
        /// </summary>
        public bool ModuleAutoPowerOn
        {
            get { return this.InternalModuleAutoPowerOn; }
            set { this.InternalModuleAutoPowerOn = value; }
        }


        /// <summary>
        /// The public properties go through these internal ones, so all access to the stored values
        /// passes through one point.
        /// </summary>
        internal TimeSpan InternalModulePowerDownDelay
        {
            get { return this.dummyModulePowerDownDelay; }
            set { this.dummyModulePowerDownDelay = value; }
        }
        internal bool InternalModuleAutoPowerOn
        {
            get { return this.dummyModuleAutoPowerOn; }
            set { this.dummyModuleAutoPowerOn = value; }
        }
    }
}
