using System;

using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Protocol.Design.ModuleDetection
{
    /// <summary>
    /// This is a base class for all Protocol module
    /// manifests.
    /// </summary>
    [Serializable]
    public abstract class ProtocolModuleManifest : ModuleManifest
    {
        #region Fields

        /// <summary>
        /// Stores the version of an instance of this module.  This should
        /// something similar that can be used to identify the firmware 
        /// built into a box or package module.
        /// </summary>
        private readonly Version m_packageVersion = new Version(0, 0, 0, 0);

        /// <summary>
        /// Stores the version number for the 83000 instruments or other
        /// instruments that inherit from these APIs.  This should be of
        /// the form:
        /// Mod/Rev/Patch/Build
        /// </summary>
        private readonly Version m_instrumentVersion = new Version(0, 0, 0, 0);

        #endregion

        #region Properties

        /// <summary>
        /// Gets the version of the firmware that powers the instrument.
        /// </summary>
        public Version PackageVersion
        {
            get
            {
                return m_packageVersion;
            }
        }

        /// <summary>
        /// Gets the version of the 83000 instruments or other instruments
        /// that inherit from these APIs.
        /// </summary>
        public Version InstrumentVersion
        {
            get
            {
                return m_instrumentVersion;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new ProtocolModuleManifest.
        /// </summary>
        protected ProtocolModuleManifest()
            : base()
        {
        }

        #endregion

        #region Methods

        protected void LoadModuleIcon(string ressourceIconString)
        { }

        /// <summary>
        /// Returns the characters before the first NUL and drops everything after it. For example,
        /// "AB\0\0C" becomes "AB". A string with no NUL comes back whole, and an empty string gives
        /// an empty result.
        /// </summary>
        protected string CleanUpSerialNumber(string serial)
        {
            string s = "";
            foreach(Char c in serial)
            {
                // Convert.ToByte throws OverflowException for any character above 255, so a serial
                // containing such a character fails here instead of being copied.
                if (Convert.ToByte(c) == 0)
                {
                    break;
                }
                s += c;
            }
            return s;
        }

        #endregion
    }
}
