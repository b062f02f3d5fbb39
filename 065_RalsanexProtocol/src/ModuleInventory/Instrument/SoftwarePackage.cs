using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ModuleInventory.Instrument
{   
    /// <summary>
    /// Descriptive information about a software module installed on the instrument.
    /// </summary>
    public class SoftwarePackage : ICloneable, ComSoftwarePackage
    {
        private readonly string name;

        private readonly string version;
        
        /// <summary>
        /// Releases the source COM object after copying; the caller must not use it afterwards.
        /// </summary>
        public SoftwarePackage(ISoftwarePackage objectToCopy) : this(objectToCopy, true)
        {
        }

        /// <summary>
        /// With releaseComObject false, the source is only read and stays usable.
        /// </summary>
        public SoftwarePackage(ISoftwarePackage objectToCopy, bool releaseComObject)
        {
                    this.name = objectToCopy.Name;
        
                    this.version = objectToCopy.Version;
        
            // Loops until the runtime callable wrapper's reference count reaches zero, so the COM
            // object is freed now rather than at finalization.
            if (releaseComObject)
                while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(objectToCopy) != 0);
        }

        /// <summary>
        /// Returns the name of the software package.
        /// </summary>
        /// <returns>string</returns>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// Returns the version of the software package.
        /// </summary>
        /// <returns>string</returns>
        public string Version
        {
            get
            {
                return this.version;
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Copies from this instance without releasing anything, because it is not a COM object
        /// that needs freeing.
        /// </summary>
        public object Clone()
        {
            return new SoftwarePackage((ISoftwarePackage)this, false);
        }

        #endregion

    } // End of SoftwarePackage Class
} // End of Ralsanex.Protocol.ModuleInventory.Instrument Namespace
