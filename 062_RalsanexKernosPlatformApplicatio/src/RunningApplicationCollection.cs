/*
 * Holds the running applications and finds them by manifest, by module address, or by both. Each
 * search returns the first match in insertion order, or null.
 */
using System;
using System.Collections.ObjectModel;

using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Kernos.Platform.ApplicationLauncher
{
    /// <summary>
    /// A collection of RunningApplication
    /// </summary>
    public sealed class RunningApplicationCollection : Collection<RunningApplication>, IDisposable
    {
        public RunningApplicationCollection()
        {
        }

        /// <summary>
        /// Disposes every item but leaves it in the list, so later searches can still return
        /// disposed instances.
        /// </summary>
        public void Dispose()
        {
            foreach (RunningApplication rApp in this.Items)
            {
                rApp.Dispose();
            }
        }

        /// <summary>
        /// An entry without a module address never matches here, even when the address argument is
        /// null.
        /// </summary>
        public RunningApplication FindModuleApplication(ApplicationManifest applicationManifest, object moduleAddress)
        {
            foreach (RunningApplication rApp in this.Items)
            {
                if (rApp.ModuleAddress != null && rApp.ApplicationManifest.Equals(applicationManifest) && rApp.ModuleAddress.Equals(moduleAddress))
                {
                    return rApp;
                }
            }
            return null;
        }

        /// <summary>
        /// Follows the same rule: entries without an address are skipped, and the first one whose
        /// address Equals the argument wins.
        /// </summary>
        public RunningApplication FindByModuleAddress(object moduleAddress)
        {
            foreach (RunningApplication rApp in this.Items)
            {
                if (rApp.ModuleAddress != null && rApp.ModuleAddress.Equals(moduleAddress))
                {
                    return rApp;
                }
            }
            return null;
        }

        /// <summary>
        /// Ignores addresses, so when one application runs for several modules, the earliest added
        /// instance is returned.
        /// </summary>
        public RunningApplication FindByApplicationManifest(ApplicationManifest applicationManifest)
        {
            foreach (RunningApplication rApp in this.Items)
            {
                if (rApp.ApplicationManifest.Equals(applicationManifest))
                {
                    return rApp;
                }
            }
            return null;
        }
    }
}
