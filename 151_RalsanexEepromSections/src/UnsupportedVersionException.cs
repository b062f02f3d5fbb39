/*
 * Exception raised when a section cannot handle a stored or requested version, optionally carrying
 * that version and a section id. The message shows only Major.Minor, so version 1.5.2 appears as
 * 1.5. GetObjectData and the protected constructor carry the version as text and the id as a
 * number through a serialization round trip.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace Ralsanex.EepromSections
{
    [Serializable]
    public class UnsupportedVersionException : Exception
    {
        private const string VersionField = "Version";
        private const string SectionIdField = "SectionId";

        private Version version;
        private ushort sectionId;


        public UnsupportedVersionException() { }
        /// <summary>
        /// The version must not be null, because its Major and Minor are read while the message is
        /// built. SectionId stays 0 with this constructor.
        /// </summary>
        public UnsupportedVersionException(Version version)
            : base(string.Format("The version {0}.{1} is not supported by this section.", version.Major, version.Minor))
        {
            this.version = version;
        }

        /// <summary>
        /// Formats the id as lowercase hex after a literal 0x, so 0x3A1 prints as 0x3a1.
        /// </summary>
        public UnsupportedVersionException(Version version, ushort sectionId)
            : base(string.Format("The version {0}.{1} is not supported by the section 0x{2:x}.", version.Major, version.Minor, sectionId))
        {
            this.version = version;
            this.sectionId = sectionId;
        }
        public UnsupportedVersionException(string message) : base(message) { }
        public UnsupportedVersionException(string message, Exception inner) : base(message, inner) { }
        public Version Version
        {
            get
            {
                return this.version;
            }
        }
        public ushort SectionId
        {
            get
            {
                return this.sectionId;
            }
        }

        protected UnsupportedVersionException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            string versionText = info.GetString(VersionField);
            // A null string stands for a missing version. Otherwise the text written by
            // Version.ToString is parsed back, so 1.5 round-trips to an equal Version.
            this.version = versionText == null ? null : new Version(versionText);
            this.sectionId = info.GetUInt16(SectionIdField);
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(VersionField, this.Version == null ? null : this.Version.ToString());
            info.AddValue(SectionIdField, this.sectionId);
        }

    }

}
