using System;
using System.IO;
using Microsoft.Win32;
using MplatformClient = Ralsanex.Platform;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// FTB1 platform implementation.
    /// </summary>
    internal class PlatformFtb1 : PlatformBase
    {
        /// <summary>
        /// Identifier of the platform.
        /// </summary>
        internal const int FTB1_PLATFORM_ID = 24584;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformFtb1"/> class.
        /// </summary>
        internal PlatformFtb1(string vendorName, PlatformModel platformModel, string platformDisplayName)
            : base(vendorName, platformModel, platformDisplayName)
        {
            // This restates the base default of false, so keypad navigation stays off on this
            // platform.
            this.SupportsKeypadNavigation = false;
        }

        /// <summary>
        /// Gets the options activation tool path.
        /// </summary>
        /// <value>The path or <see cref="System.String.Empty"/> if not found.</value>
        public override string OptionsActivationToolPath
        {
            get
            {
                // The tool path is built from the TBOXCORE shell entry; if none is found, only the
                // executable name remains.
                return System.IO.Path.Combine(FindToolboxShellInstallPath(this.vendorName, "TBOXCORE"), "Ralsanex.Kernos.ControlPanels.OptionsActivation.exe");
            }
        }

        /// <summary>
        /// Registers the accelerators.
        /// </summary>
        /// <param name="register">if set to <c>true</c> register accelerators; otherwise unregister accelerators.</param>
        public override void RegisterAccelerators(bool register)
        {
            // A null service leaves accelerators unchanged, for register and unregister alike.
            IAcceleratorsService accelService = Context.Get<IAcceleratorsService>();
            if (accelService != null)
            {
                // Unreference & reference StartStop accelerator.
                if (register)
                {
                    // The accelerator is looked up by the STARTSTOP key, so the name used to add
                    // must match the one used to remove below.
                    IAccelerator startStopAccelerator = accelService.CreateAccelerator("STARTSTOP", "Start/Stop", false, true);
                    // The Start/Stop action is bound to the F21 key code.
                    startStopAccelerator.BindToKeyCode("F21");
                    accelService.AddAccelerator(startStopAccelerator);
               }
                else
                {
                    // Removal is by name only, so calling this without an earlier registration is
                    // passed to the service as is.
                    accelService.RemoveAccelerator("STARTSTOP");
                }
            }
        }
    }
}
