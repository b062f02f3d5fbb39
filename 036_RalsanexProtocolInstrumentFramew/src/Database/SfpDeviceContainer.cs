/*
 * Holds the text that describes one SFP device as twelve string properties plus a list of
 * CdrSupport entries. The constructor sets every string to empty and creates the list, so a new
 * instance returns no null from any getter until a caller assigns null. The list is exposed in two
 * ways. The public CdrSupport property hands out the live list for filling, which is how
 * SfpDeviceContainerBinaryFormatter loads it. The explicit ISfpDeviceContainer.CdrSupport view
 * wraps the same list read-only.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Implementation of the ISfpDeviceContainer interface.
    /// </summary>
    [Serializable]
    public class SfpDeviceContainer : ISfpDeviceContainer
    {
        #region Constructors

        /// <summary>
        /// Because of these defaults, callers can read any property before it is assigned.
        /// SfpDeviceContainerBinaryFormatter.Deserialize later overwrites each string, but it
        /// passes this existing list in to be filled rather than replacing it.
        /// </summary>
        public SfpDeviceContainer()
        {
            m_hostingModuleShortName = string.Empty;
            m_deviceName = string.Empty;
            m_portNumber = string.Empty;
            m_vendor = string.Empty;
            m_partNumber = string.Empty;
            m_serialNumber = string.Empty;
            m_revision = string.Empty;
            m_connectorType = string.Empty;
            m_speed = string.Empty;
            m_reachType = string.Empty;
            m_wavelength = string.Empty;
            m_fiberMode = string.Empty;
            // The list is created only here, and no setter replaces it, so every reference handed
            // out by CdrSupport stays tied to this instance.
            m_cdrSupport = new List<string>();
        }

        #endregion
        
        #region ISfpDeviceContainer Implementation

        /// <see cref="ISfpDeviceContainer.HostingModuleShortName"/>
        public string HostingModuleShortName
        {
            get  
            {
                return m_hostingModuleShortName;
            }
            // These setters, like all the string setters below, store the value exactly as given
            // with no check, so null or empty text passes through unchanged.
            set  
            {
                m_hostingModuleShortName = value;
            }
        }

        /// <see cref="ISfpDeviceContainer.DeviceName"/>
        public string DeviceName
        {
            get
            {
                return m_deviceName;
            }
            set
            {
                m_deviceName = value;
            }
        }

        /// <see cref="ISfpDeviceContainer.PortNumber"/>
        public string PortNumber
        {
            get
            {
                return m_portNumber;
            }
            set
            {
                m_portNumber = value;
            }
        }

        /// <see cref="ISfpDeviceContainer.Vendor"/>
        public string Vendor
        {
            get
            {
                return m_vendor;
            }
            set
            {
                m_vendor = value;
            }
        }

        /// <see cref="ISfpDeviceContainer.PartNumber"/>
        public string PartNumber
        {
            get
            {
                return m_partNumber;
            }
            set
            {
                m_partNumber = value;
            }
        }

        /// <see cref="ISfpDeviceContainer.SerialNumber"/>
        public string SerialNumber
        {
            get
            {
                return m_serialNumber;
            }
            set
            {
                m_serialNumber = value;
            }
        }

        /// <see cref="ISfpDeviceContainer.Revision"/>
        public string Revision
        {
            get
            {
                return m_revision;
            }
            set
            {
                m_revision = value;
            }
        }

        /// <see cref="ISfpDeviceContainer.ConnectorType"/>
        public string ConnectorType
        {
            get
            {
                return m_connectorType;
            }
            set
            {
                m_connectorType = value;
            }
        }

        /// <see cref="ISfpDeviceContainer.Speed"/>
        public string Speed
        {
            get
            {
                return m_speed;
            }
            set
            {
                m_speed = value;
            }
        }

        /// <see cref="ISfpDeviceContainer.ReachType"/>
        public string ReachType
        {
            get
            {
                return m_reachType;
            }
            set
            {
                m_reachType = value;
            }
        }

        /// <see cref="ISfpDeviceContainer.Wavelength"/>
        public string Wavelength
        {
            get
            {
                return m_wavelength;
            }
            set
            {
                m_wavelength = value;
            }
        }

        /// <see cref="ISfpDeviceContainer.FiberMode"/>
        public string FiberMode
        {
            get
            {
                return m_fiberMode;
            }
            set
            {
                m_fiberMode = value;
            }
        }

        /// <summary>
        /// Callers that hold the object as ISfpDeviceContainer get a ReadOnlyCollection wrapper, so
        /// Add or Remove through it throws NotSupportedException. The wrapper still shows later
        /// changes made through the public CdrSupport list, because AsReadOnly wraps the list
        /// rather than copying it.
        /// </summary>
        System.Collections.Generic.IList<string> ISfpDeviceContainer.CdrSupport
        {
            get
            {
                // Each get builds a new wrapper, so two results compared by reference are
                // different objects even though both show the same list.
                return m_cdrSupport.AsReadOnly();
            }
        }

        /// <see cref="ISfpDeviceContainer.CdrSupport"/>
        public List<string> CdrSupport
        {
            // Returns the live list itself, so code holding the concrete type can add, remove or
            // clear entries directly.
            get
            {
                return m_cdrSupport;
            }
        }

        #endregion
        
        #region Private members

        /// <summary>
        /// The order of these fields plays no part in the binary layout. That layout is set only by
        /// the order of reads and writes in SfpDeviceContainerBinaryFormatter.
        /// </summary>
        private string m_hostingModuleShortName;
        private string m_deviceName;
        private string m_portNumber;
        private string m_vendor;
        private string m_partNumber;
        private string m_serialNumber;
        private string m_revision;
        private string m_connectorType;
        private string m_speed;
        private string m_reachType;
        private string m_wavelength;
        private string m_fiberMode;
        /// <summary>
        /// This field is never reassigned after construction, and both CdrSupport accessors rely on
        /// it being non-null.
        /// </summary>
        private List<string> m_cdrSupport;

        #endregion
    }
}
