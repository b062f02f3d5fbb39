/*
 * Reports a section version that cannot be read or written, optionally with the section id, and
 * carries both values through serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.EepromSections
{
    [Serializable]
    internal class UnsupportedVersionException : Exception
    {
        private const string VersionField = "Version";
        private const string SectionIdField = "SectionId";
        private Version version;
        private UInt16 sectionId;

        public UnsupportedVersionException()
        {
        }

        public UnsupportedVersionException(Version version)
            : base(string.Format("The version {0}.{1} is not supported by this section.", version.Major, version.Minor))
        {
            // The section id stays 0 with this constructor.
            this.version = version;
        }

        public UnsupportedVersionException(Version version, UInt16 sectionId)
            : base(string.Format("The version {0}.{1} is not supported by the section 0x{2:x}.", version.Major, version.Minor, sectionId))
        {
            this.version = version;
            this.sectionId = sectionId;
        }

        public UnsupportedVersionException(string message) : base(message)
        {
        }

        public UnsupportedVersionException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public Version Version
        {
            get { return version; }
        }

        public UInt16 SectionId
        {
            get { return sectionId; }
        }

        protected UnsupportedVersionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The version travels as its string form, so "1.5" comes back as new Version(1, 5),
            // and a null version stays null.
            string versionText = info.GetString(VersionField);
            this.version = versionText == null ? null : new Version(versionText);
            this.sectionId = info.GetUInt16(SectionIdField);
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Must mirror the serialization constructor: the same field names, the version as a
            // string and the id as UInt16.
            info.AddValue(VersionField, version == null ? null : version.ToString());
            info.AddValue(SectionIdField, sectionId);
        }
    }

}
