/*
 * Base reference measurement holding a key, a grade flag, a UTC time, a validity flag, a length,
 * and two result collections, one for A to B and one for B to A. For binary storage, all fields go
 * into one versioned byte blob under "fs", and the result collections append their own versioned
 * blocks to the same stream. A shorter "ps" blob with only the leading fields serves the preview
 * interface, so listings can be loaded without the results. Subclasses extend cloning,
 * serialization and the acquisition members.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using Ralsanex.EepromSections;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Lets XmlSerializer write and read these subclasses through a member typed as Reference.
    /// </summary>
    [XmlInclude(typeof(SimplexSideBySideOneCord))]
    [XmlInclude(typeof(SimplexSideBySideTwoCords))]
    [XmlInclude(typeof(SimplexSideBySideThreeCords))]
    [XmlInclude(typeof(SimplexLoopback))]
    [XmlInclude(typeof(SimplexNoReference))]
    [XmlInclude(typeof(UnidirSideBySideOneCord))]
    [XmlInclude(typeof(UnidirSideBySideTwoCords))]
    [XmlInclude(typeof(UnidirSideBySideThreeCords))]
    [XmlInclude(typeof(ReferenceUsingMirror))]
    [XmlInclude(typeof(Pritalia930SimplexNoReference))]
    [Serializable]
    public class Reference : ICloneable, ISerializableInfo, ISerializablePreview
    {
        #region Fields

        /// <summary>
        /// Written as the first byte of "fs"; FsReader uses it to skip fields written by any newer
        /// version.
        /// </summary>
        private const byte FieldsStreamVersion = 1;
        /// <summary>
        /// Plays the same role for the "ps" preview blob.
        /// </summary>
        private const byte PreviewStreamVersion = 1;

        private string key;
        private ReferenceResultsCollection abResults;
        private ReferenceResultsCollection baResults;
        private bool refGrade = false;
        private DateTime dateTime;
        private bool valid = false;
        private double length = Double.NaN;
        #endregion

        #region ISerializableInfo & ISerializablePreview methods

        public Reference()
        {
        }

        /// <summary>
        /// The field order must match GetObjectData exactly. The time is rebuilt from ticks as UTC,
        /// and each result collection reads its own version byte, returning null when 0 was stored.
        /// Align then skips any fields a newer version appended.
        /// </summary>
        [CLSCompliant(false)]
        protected Reference(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            using (FsReader fsReader = new FsReader((Byte[])info.GetValue("fs", typeof(Byte[])), FieldsStreamVersion, FieldsStreamVersion))
            {
                BinaryReader br = fsReader.BinaryReader;
                key = br.ReadString();
                refGrade = br.ReadBoolean();
                dateTime = new DateTime(br.ReadInt64(), DateTimeKind.Utc);
                valid = br.ReadBoolean();
                length = br.ReadDouble();
                abResults = ReferenceResultsCollection.CreateFrom(br);
                baResults = ReferenceResultsCollection.CreateFrom(br);
                fsReader.Align();
            }
        }

        /// <summary>
        /// Key is written through the property, so an object without a key gets one generated and
        /// stored before it is saved. A null result collection is written as a single 0 byte.
        /// </summary>
        [CLSCompliant(false)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    bw.Write(FieldsStreamVersion);
                    bw.Write(Key);
                    bw.Write(refGrade);
                    bw.Write(dateTime.Ticks);
                    bw.Write(valid);
                    bw.Write(length);
                    ReferenceResultsCollection.WriteTo(abResults, bw);
                    ReferenceResultsCollection.WriteTo(baResults, bw);
                    info.AddValue("fs", ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Preview form: the same leading fields as "fs", without length or results. The preview
        /// SetObjectData reads it back.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializablePreview.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    bw.Write(PreviewStreamVersion);
                    bw.Write(Key);
                    bw.Write(refGrade);
                    bw.Write(dateTime.Ticks);
                    bw.Write(valid);
                    info.AddValue("ps", ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Restores only key, grade, time and validity; length and the result collections are not
        /// part of the preview.
        /// </summary>
        void ISerializablePreview.SetObjectData(SerializationInfo info, StreamingContext context)
        {
            using (FsReader fsReader = new FsReader((Byte[])info.GetValue("ps", typeof(Byte[])), PreviewStreamVersion, PreviewStreamVersion))
            {
                BinaryReader br = fsReader.BinaryReader;
                key = br.ReadString();
                refGrade = br.ReadBoolean();
                dateTime = new DateTime(br.ReadInt64(), DateTimeKind.Utc);
                valid = br.ReadBoolean();
                fsReader.Align();
            }
        }
        #endregion

        #region Cloning
        /// <summary>
        /// MemberwiseClone copies field references, so CloneReferenceMembers then runs on the clone
        /// to replace the shared collections with copies.
        /// </summary>
        public virtual object Clone()
        {
            Reference clone = (Reference)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Overrides must call this base method so the result collections are still copied. A null
        /// collection stays null.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (abResults != null)
                abResults = (ReferenceResultsCollection)abResults.Clone();
            if (baResults != null)
                baResults = (ReferenceResultsCollection)baResults.Clone();
        }
        #endregion


        #region Analysis

        internal virtual void ClearAllAcquisitions()
        {
        }

        #endregion Analysis

        #region Properties

        /// <summary>
        /// The first read while the key is null or empty generates a key through
        /// OltsMeasurement.NewUniqueKey and keeps it, so later reads return the same key.
        /// </summary>
        public string Key
        {
            get
            {
                if (String.IsNullOrEmpty(key))
                    key = OltsMeasurement.NewUniqueKey();
                return key;
            }
            set
            {
                this.key = value;
            }
        }

        /// <summary>
        /// Creates an empty collection on first read, so the field can still be null until then.
        /// Serialization writes such a null as 0.
        /// </summary>
        public ReferenceResultsCollection ABResults
        {
            get
            {
                if (abResults == null)
                    abResults = new ReferenceResultsCollection();
                return abResults;
            }
            set { abResults = value; }
        }

        public ReferenceResultsCollection BAResults
        {
            get
            {
                if (baResults == null)
                    baResults = new ReferenceResultsCollection();
                return baResults;
            }
            set { baResults = value; }
        }

        public bool RefGrade
        {
            get { return refGrade; }
            set { refGrade = value; }
        }

        public DateTime DateTime
        {
            get { return dateTime; }
            // Unspecified times are taken as UTC and any other non-UTC kind is rejected, so a
            // value set here always has Kind Utc. Example: 10:00 with Kind Unspecified is stored
            // as 10:00 UTC.
            set
            {
                if (value.Kind == DateTimeKind.Unspecified)
                    value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
                else if (value.Kind != DateTimeKind.Utc)
                    throw new ArgumentException("The given DateTime is not UTC.");
                dateTime = value;
            }
        }

        public bool Valid
        {
            get { return valid; }
            set { valid = value; }
        }

        /// <summary>
        /// NaN until set.
        /// </summary>
        [Unit(Unit.m)]
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        #endregion

        #region Members overriden

        public virtual bool IsTC1Processed
        {
            get { return true; }
        }

        public virtual bool IsCompleted
        {
            get { return true; }
        }

        /// <summary>
        /// The base Acquisitions is empty, so here this returns false unless a subclass overrides
        /// Acquisitions.
        /// </summary>
        public virtual bool IsAtLeastOneStepSkipped
        {
            get
            {
                foreach (KeyValuePair<string, TxRxCollection> acq in Acquisitions)
                    if (acq.Value.IsSkipped)
                        return true;
                return false;
            }
        }

        public virtual KeyValuePair<string, TxRxCollection>[] Acquisitions
        {
            get { return new KeyValuePair<string, TxRxCollection>[0]; }
        }

        /// <summary>
        /// Empties the collections that exist without creating missing ones.
        /// </summary>
        public virtual void ClearResults()
        {
            if (abResults != null) abResults.Clear();
            if (baResults != null) baResults.Clear();
        }

        #endregion
    }
}
