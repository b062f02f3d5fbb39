using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using MplatformClient = Ralsanex.Platform;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// PC platform.
    /// </summary>
    [CodeCoverageExclude]
    internal class PlatformPc : PlatformBase
    {
        /// <summary>
        /// Root node name for software options.
        /// </summary>
        private const string SO_MANAGEMENT_NAMESPACE = "Ralsanex.Kernos.SoftwareOptions.Management.";

        /// <summary>
        /// Root node name for software option definition.
        /// </summary>
        private const string SO_DEFINITION_NAMESPACE = "Ralsanex.Kernos.SoftwareOptions.Definition.";

        /// <summary>
        /// Defaults to false, so a plain PC reports zero slots; derived platforms set it in their
        /// constructors.
        /// </summary>
        protected bool hasSlots;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformPc"/> class.
        /// </summary>
        internal PlatformPc(string vendorName, bool supportsKeypadNavig) : base(vendorName, PlatformModel.Pc, "PC")
        {
          // Keypad navigation is decided by the caller here, whereas the other platforms fix it
          // themselves.
          this.SupportsKeypadNavigation = supportsKeypadNavig;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformPc"/> class.
        /// </summary>
        protected PlatformPc(string vendorName, bool supportsKeypadNavig, PlatformModel model, string modelDisplayName) : base(vendorName, model, modelDisplayName)
        {
          this.SupportsKeypadNavigation = supportsKeypadNavig;
        }

        /// <summary>
        /// Gets the number of slots on the platform.
        /// </summary>
        /// <value>The slot count.</value>
        public override int SlotCount
        {
            get
            {
                if (!this.hasSlots)
                {
                    // Without the slot flag the count is zero, even if the manifest reports slots.
                    return 0;
                }

                return base.SlotCount;
            }
        }

        /// <summary>
        /// Gets the options activation tool path.
        /// </summary>
        /// <value>The path or <see cref="System.String.Empty"/> if not found.</value>
        public override string OptionsActivationToolPath
        {
            get
            {
                // The PC tool is looked up next to this assembly, not through the registry.
                return Path.Combine(Assembly.GetExecutingAssembly().GetDirectory(), "Ralsanex.Kernos.SoftwareOptions.UI.exe");
            }
        }

        /// <summary>
        /// Registers the accelerators.
        /// </summary>
        /// <param name="register">if set to <c>true</c> register accelerators; otherwise unregister accelerators.</param>
        public override void RegisterAccelerators(bool register)
        {
        }
    }
}
