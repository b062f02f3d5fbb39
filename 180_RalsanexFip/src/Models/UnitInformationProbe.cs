/*
 * Extends UnitInformation with the attached probe's name, serial number and firmware version,
 * adding them to the base's clone and serialization paths. Serialization writes the base fields
 * first, then the three probe strings under "PrbName", "PrbSN" and "PrbFwVer". Reading does the
 * same, then strips null characters from the name and the serial number.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class UnitInformationProbe : UnitInformation
    {
        private string _probeName;
        private string _probeSerialNumber;
        private string _probeFirmwareVersion;

        public string ProbeName
        {
            get { return _probeName; }
            set { _probeName = value; }
        }

        public string ProbeSerialNumber
        {
            get { return _probeSerialNumber; }
            set { _probeSerialNumber = value; }
        }

        public string ProbeFirmwareVersion
        {
            get { return _probeFirmwareVersion; }
            set { _probeFirmwareVersion = value; }
        }

        public UnitInformationProbe()
        {}

        /// <summary>
        /// Chains to no base copy constructor, so it copies CloserToCO, ModelName and SerialNumber
        /// itself. Any other base state keeps whatever the base parameterless constructor sets.
        /// </summary>
        protected UnitInformationProbe(UnitInformationProbe original)
        {
            CloserToCO = original.CloserToCO;
            ModelName = original.ModelName;
            SerialNumber = original.SerialNumber;

            _probeName = original.ProbeName;
            _probeSerialNumber = original.ProbeSerialNumber;
            _probeFirmwareVersion = original.ProbeFirmwareVersion;
        }

        protected UnitInformationProbe(ISerializationInfo info, StreamingContext context) : base(info, context)
        {
            _probeName = info.GetString("PrbName");
            _probeSerialNumber = info.GetString("PrbSN");
            _probeFirmwareVersion = info.GetString("PrbFwVer");

            // Runs after all three reads, so the cleanup works on the values just loaded.
            FixPossibleNullCharacterBug();
        }

        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("PrbName", _probeName);
            info.AddValue("PrbSN", _probeSerialNumber);
            info.AddValue("PrbFwVer", _probeFirmwareVersion);
        }

        public override object Clone()
        {
            return new UnitInformationProbe(this);
        }

        /// <summary>
        /// Removes every '\0' from the name and serial number; for example, "FIP-430B\0\0" becomes
        /// "FIP-430B". Null or empty values are left alone, and the firmware version is not
        /// touched.
        /// </summary>
        private void FixPossibleNullCharacterBug()
        {
            if (!string.IsNullOrEmpty(_probeName))
                _probeName = _probeName.Replace("\0", System.String.Empty);

            if (!string.IsNullOrEmpty(_probeSerialNumber))
                _probeSerialNumber = _probeSerialNumber.Replace("\0", System.String.Empty);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected UnitInformationProbe(SerializationInfo info, StreamingContext context): 
            this(new SerializationInfoWrapper(info), context)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }
    }
}
