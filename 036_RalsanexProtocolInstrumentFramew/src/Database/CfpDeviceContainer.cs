/*
 * Plain data holder for one CFP device. It covers where the device is hosted, its identity
 * (vendor, part and serial numbers, revision) and its physical traits, all kept as strings, plus a
 * list of CDR support entries. Every string starts as String.Empty and the list starts empty. An
 * object built by the constructor, as the formatters' CreateObject does, therefore has no null
 * members until a setter assigns null. The binary and text formatters read and write these members
 * through the public properties.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    [Serializable]
    public class CfpDeviceContainer : ICfpDeviceContainer
    {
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
        /// This is the only member that is not a string. It is created once in the constructor and
        /// never reassigned, so a reference taken from CdrSupport stays tied to this object.
        /// </summary>
        private List<string> m_cdrSupport;
        private string m_extendedID;

        public CfpDeviceContainer()
        {
            m_hostingModuleShortName = String.Empty;
            m_deviceName = String.Empty;
            m_portNumber = String.Empty;
            m_vendor = String.Empty;
            m_partNumber = String.Empty;
            m_serialNumber = String.Empty;
            m_revision = String.Empty;
            m_connectorType = String.Empty;
            m_speed = String.Empty;
            m_reachType = String.Empty;
            m_wavelength = String.Empty;
            m_fiberMode = String.Empty;
            m_cdrSupport = new List<string>();
            m_extendedID = String.Empty;
        }

        public string HostingModuleShortName
        {
            get { return m_hostingModuleShortName; }
            set { m_hostingModuleShortName = value; }
        }

        public string DeviceName
        {
            get { return m_deviceName; }
            set { m_deviceName = value; }
        }

        /// <summary>
        /// PortNumber is kept as text like the other fields, so no numeric parsing or range check
        /// happens here.
        /// </summary>
        public string PortNumber
        {
            get { return m_portNumber; }
            set { m_portNumber = value; }
        }

        public string Vendor
        {
            get { return m_vendor; }
            set { m_vendor = value; }
        }

        public string PartNumber
        {
            get { return m_partNumber; }
            set { m_partNumber = value; }
        }

        public string SerialNumber
        {
            get { return m_serialNumber; }
            set { m_serialNumber = value; }
        }

        public string Revision
        {
            get { return m_revision; }
            set { m_revision = value; }
        }

        public string ConnectorType
        {
            get { return m_connectorType; }
            set { m_connectorType = value; }
        }

        public string Speed
        {
            get { return m_speed; }
            set { m_speed = value; }
        }

        public string ReachType
        {
            get { return m_reachType; }
            set { m_reachType = value; }
        }

        public string Wavelength
        {
            get { return m_wavelength; }
            set { m_wavelength = value; }
        }

        public string FiberMode
        {
            get { return m_fiberMode; }
            set { m_fiberMode = value; }
        }

        /// <summary>
        /// Returns the live list, so formatters can add entries directly. With no setter, contents
        /// change only through List methods.
        /// </summary>
        public List<string> CdrSupport
        {
            get { return m_cdrSupport; }
        }
        /// <summary>
        /// List&lt;T&gt;.AsReadOnly wraps the list rather than copying it. Interface callers see
        /// later changes, but any attempt to modify it through IList throws NotSupportedException.
        /// </summary>
        IList<string> ICfpDeviceContainer.CdrSupport
        {
            get { return m_cdrSupport.AsReadOnly(); }
        }

        public string ExtendedID
        {
            get { return m_extendedID; }
            set { m_extendedID = value; }
        }
    }
}
