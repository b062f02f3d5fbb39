/*
 * Keeps threshold standards in three sorted collections, network, cabling and pnp, according to
 * which kinds of thresholds each standard has, so one standard can appear in more than one
 * collection. Load rebuilds them from ".thrstd" XML files, reading a folder under Program Files
 * first and then one under the user's application data, so AddOrReplace lets a matching user file
 * take the place of the system one. Save, Delete and Exists work only in the user folder, and Save
 * and Delete also update the in-memory collections. The properties and queries return cloned
 * collections rather than the internal ones, and the manager serializes and clones its three
 * collections.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using System.Runtime.Serialization;

namespace Ralsanex.CertificationOlts
{
    [Serializable]
        public class ThresholdStandardManager : ISerializable, ISerializableInfo, ICloneable
        {
            /// <summary>
            /// This is the only folder Save writes to, Delete removes from and Exists checks.
            /// Load(identification) also looks here before the system folder.
            /// </summary>
            private static readonly string ThresholdsPathUser = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Ralsanex\\Certification OLTS\\Standards");

            /// <summary>
            /// Read by both Load overloads. Load() reads it before the user folder.
            /// </summary>
            private static readonly string ThresholdsPathSystem = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                "Ralsanex\\Standards");

            private const string FileExtension = ".thrstd";
            #region Private members

            #region Threshold standards

            /// <summary>
            /// A standard goes into this collection only if it has at least one network threshold.
            /// The cabling and pnp collections below follow the same rule for their own threshold
            /// kinds.
            /// </summary>
            private ThresholdStandardCollection networkStandards = new ThresholdStandardCollection();
            private ThresholdStandardCollection cablingStandards = new ThresholdStandardCollection();
            private ThresholdStandardCollection pnpStandards = new ThresholdStandardCollection();

            /// <summary>
            /// A single ThresholdStandard serializer, reused by every load and save.
            /// </summary>
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ThresholdStandard));

            #endregion

            #endregion

            public ThresholdStandardManager()
            {
            }

            #region Serialization

            /// <summary>
            /// Initializes a new instance of the <see cref="ThresholdStandardManager"/> class
            /// from serialized data.
            /// </summary>
            /// <param name="info">The containing the data to deserialize the manager.</param>
            /// <param name="context">The destination of the serialized data.</param>
            protected ThresholdStandardManager(SerializationInfo info, StreamingContext context)
                : this(new SerializationInfoWrapper(info), context)
            {
            }

            /// <summary>
            /// Populates a <see cref="SerializationInfo"/> object with the data needed to 
            /// serialize the <see cref="ThresholdStandardManager"/>.
            /// </summary>
            /// <param name="info">The containing the data to serialize the manager.</param>
            /// <param name="context">The destination of the serialized data.</param>
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
            public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                GetObjectData(new SerializationInfoWrapper(info), context);
            }

            [CLSCompliant(false)]
            protected ThresholdStandardManager(ISerializationInfo info, StreamingContext context)
            {
                if (info == null)
                    throw new ArgumentNullException("info");

                // The three collections are read in order. On a SerializationException, any
                // collection not yet read keeps the empty instance from its field initializer.
                try
                {
                    networkStandards = (ThresholdStandardCollection)info.GetValue("networkStandards", typeof(ThresholdStandardCollection));
                    cablingStandards = (ThresholdStandardCollection)info.GetValue("cablingStandards", typeof(ThresholdStandardCollection));
                    pnpStandards = (ThresholdStandardCollection)info.GetValue("pnpStandards", typeof(ThresholdStandardCollection));
                }
                catch (SerializationException)
                {
                }
            }

            [CLSCompliant(false)]
            public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
            {
                if (info == null)
                    throw new ArgumentNullException("info");

                info.AddValue("networkStandards", networkStandards);
                info.AddValue("cablingStandards", cablingStandards);
                info.AddValue("pnpStandards", pnpStandards);
            }

            #endregion

            #region ICloneable Members

            /// <summary>
            /// Creates a new object that is a copy of the current instance.
            /// </summary>
            /// <returns>
            /// A new object that is a copy of this instance.
            /// </returns>
            public Object Clone()
            {
                // MemberwiseClone copies field references, so the clone shares the three
                // collections until CloneReferenceMembers replaces them. The XmlSerializer stays
                // shared.
                ThresholdStandardManager clone = (ThresholdStandardManager)MemberwiseClone();
                clone.CloneReferenceMembers();
                return clone;
            }

            /// <summary>
            /// Clones the reference members of the current instance.
            /// </summary>
            protected virtual void CloneReferenceMembers()
            {
                ICloneable clone = networkStandards;
                if (clone != null)
                    networkStandards = (ThresholdStandardCollection)clone.Clone();

                clone = cablingStandards;
                if (clone != null)
                    cablingStandards = (ThresholdStandardCollection)clone.Clone();

                clone = pnpStandards;
                if (clone != null)
                    pnpStandards = (ThresholdStandardCollection)clone.Clone();
            }

            #endregion

            #region Properties

            #region Standards

            /// <summary>
            /// Each call returns a new clone, so changing the returned collection does not change
            /// the manager. Use AddOrReplaceThresholdStandard or Remove to change the stored
            /// standards.
            /// </summary>
            public ThresholdStandardCollection NetworkStandards
            {
                get { return (ThresholdStandardCollection)networkStandards.Clone(); }
            }

            public ThresholdStandardCollection CablingStandards
            {
                get { return (ThresholdStandardCollection)cablingStandards.Clone(); }
            }

            public ThresholdStandardCollection PnpStandards
            {
                get { return (ThresholdStandardCollection)pnpStandards.Clone(); }
            }

            #endregion

            #endregion

            #region Methods

            #region Standards

            /// <summary>
            /// Gathers every network standard that has at least one network threshold with this
            /// fiber code. The break stops at the first match, so each standard is added only once.
            /// The fresh result is cloned again before it is returned.
            /// </summary>
            public ThresholdStandardCollection GetNetworkStandardsByFiberCode(FiberCode fiberCode)
            {
                ThresholdStandardCollection result = new ThresholdStandardCollection();
                foreach (ThresholdStandard standard in networkStandards)
                {
                    foreach (NetworkPMThreshold threshold in standard.NetworkPMThresholds)
                    {
                        if (threshold.FiberCode == fiberCode)
                        {
                            result.Add(standard);
                            break;
                        }
                    }
                }

                return (ThresholdStandardCollection)result.Clone();
            }

            /// <summary>
            /// Same filter as the network query, applied to the cabling standards and their cabling
            /// thresholds.
            /// </summary>
            public ThresholdStandardCollection GetCablingStandardsByFiberCode(FiberCode fiberCode)
            {
                ThresholdStandardCollection result = new ThresholdStandardCollection();
                foreach (ThresholdStandard standard in cablingStandards)
                {
                    foreach (CablingPMThreshold threshold in standard.CablingPMThresholds)
                    {
                        if (threshold.FiberCode == fiberCode)
                        {
                            result.Add(standard);
                            break;
                        }
                    }
                }

                return (ThresholdStandardCollection)result.Clone();
            }

            /// <summary>
            /// Same filter as the network query, applied to the pnp standards and their pnp
            /// thresholds.
            /// </summary>
            public ThresholdStandardCollection GetPnpStandardsByFiberCode(FiberCode fiberCode)
            {
                ThresholdStandardCollection result = new ThresholdStandardCollection();
                foreach (ThresholdStandard standard in pnpStandards)
                {
                    foreach (PnpPMThreshold threshold in standard.PnpPMThresholds)
                    {
                        if (threshold.FiberCode == fiberCode)
                        {
                            result.Add(standard);
                            break;
                        }
                    }
                }

                return (ThresholdStandardCollection)result.Clone();
            }

            /// <summary>
            /// Clears all three collections, then reloads every ".thrstd" file from each folder
            /// that exists. A missing folder is skipped. The collections are sorted once at the end
            /// because LoadInternal adds without sorting.
            /// </summary>
            public void Load()
            {
                networkStandards.Clear();
                cablingStandards.Clear();
                pnpStandards.Clear();

                if (Directory.Exists(ThresholdsPathSystem))
                {
                    string[] filePaths = Directory.GetFiles(ThresholdsPathSystem, "*" + FileExtension);
                    foreach (string filePath in filePaths)
                    {
                        // System files go in first, so a later user file for the same standard can
                        // replace them.
                        LoadInternal(filePath);
                    }
                }

                if (Directory.Exists(ThresholdsPathUser))
                {
                    string[] filePaths = Directory.GetFiles(ThresholdsPathUser, "*" + FileExtension);
                    foreach (string filePath in filePaths)
                    {
                        LoadInternal(filePath);
                    }
                }

                networkStandards.Sort();
                cablingStandards.Sort();
                pnpStandards.Sort();
            }

            /// <summary>
            /// Any failure while reading or parsing a file is swallowed and gives null, so one bad
            /// file does not stop Load() from reading the remaining files.
            /// </summary>
            private ThresholdStandard LoadInternal(string filePath)
            {
                try
                {
                    ThresholdStandard standard = ThresholdStandard.Load(xmlSerializer, filePath);
                    AddOrReplaceThresholdStandardInternal(standard);
                    return standard;
                }
                catch (System.Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Looks for the identification plus ".thrstd" in the user folder and then in the
            /// system folder, so the user copy wins when both exist. This overload adds through the
            /// sorting AddOrReplaceThresholdStandard. Every exception, including the
            /// FileNotFoundException thrown below, becomes a null return.
            /// </summary>
            public ThresholdStandard Load(string identification)
            {
                try
                {
                    string fileName = identification + FileExtension;

                    string filePath = Path.Combine(ThresholdsPathUser, fileName);
                    if (!File.Exists(filePath))
                    {
                        filePath = Path.Combine(ThresholdsPathSystem, fileName);

                        if (!File.Exists(filePath))
                        {
                            throw new FileNotFoundException(string.Format(CultureInfo.CurrentCulture, "Unable to load the threshold standard {0}, the specified file name doesn't exists.", fileName));
                        }
                    }

                    ThresholdStandard standard = ThresholdStandard.Load(xmlSerializer, filePath);
                    AddOrReplaceThresholdStandard(standard);
                    return standard;
                }
                catch (System.Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Writes to a temporary path first: the final path with a new GUID string appended.
            /// For identification "A" that is "A.thrstd" followed by the GUID. Only after the write
            /// succeeds is the old file replaced, so a failed write leaves the previous file in
            /// place.
            /// </summary>
            public void Save(ThresholdStandard standard)
            {
                if (standard == null)
                    throw new ArgumentNullException("standard");

                string guid = System.Guid.NewGuid().ToString();
                string filePath = Path.Combine(ThresholdsPathUser, standard.Identification + FileExtension);
                try
                {
                    if (!Directory.Exists(ThresholdsPathUser))
                    {
                        Directory.CreateDirectory(ThresholdsPathUser);
                    }

                    ThresholdStandard.Save(xmlSerializer, standard, filePath + guid);

                    // File.Move fails when the target already exists, so the old file is deleted
                    // first. File.Delete does nothing when no old file exists.
                    File.Delete(filePath);
                    File.Move(filePath + guid, filePath);
                }
                catch (IOException)
                {
                    // After an IOException the temporary file is removed and the exception is
                    // rethrown, so the in-memory collections are not updated.
                    if (File.Exists(filePath + guid))
                        File.Delete(filePath + guid);
                    throw;
                }

                AddOrReplaceThresholdStandard(standard);
            }

            /// <summary>
            /// Removes the user-folder file, then the in-memory entries. A standard whose file is
            /// only in the system folder leaves the collections here, but its file stays, so the
            /// next Load() brings it back.
            /// </summary>
            public void Delete(ThresholdStandard standard)
            {
                if (standard == null)
                    throw new ArgumentNullException("standard");

                string filePath = Path.Combine(ThresholdsPathUser, standard.Identification + FileExtension);

                if (Directory.Exists(ThresholdsPathUser))
                {
                    File.Delete(filePath);
                }

                Remove(standard);
            }

            /// <summary>
            /// Routes the standard into each collection it has thresholds for and re-sorts each
            /// collection it touched, so single updates keep the order. A standard with no
            /// thresholds of any kind is not stored.
            /// </summary>
            public void AddOrReplaceThresholdStandard(ThresholdStandard standard)
            {
                if (standard == null)
                    throw new ArgumentNullException("standard");

                if (standard.NetworkPMThresholds.Count > 0)
                {
                    networkStandards.AddOrReplace(standard);
                    networkStandards.Sort();
                }

                if (standard.CablingPMThresholds.Count > 0)
                {
                    cablingStandards.AddOrReplace(standard);
                    cablingStandards.Sort();
                }

                if (standard.PnpPMThresholds.Count > 0)
                {
                    pnpStandards.AddOrReplace(standard);
                    pnpStandards.Sort();
                }
            }

            /// <summary>
            /// Same routing without sorting. It is used during bulk loading, where Load() sorts
            /// once at the end.
            /// </summary>
            private void AddOrReplaceThresholdStandardInternal(ThresholdStandard standard)
            {
                if (standard == null)
                    throw new ArgumentNullException("standard");

                if (standard.NetworkPMThresholds.Count > 0)
                {
                    networkStandards.AddOrReplace(standard);
                }

                if (standard.CablingPMThresholds.Count > 0)
                {
                    cablingStandards.AddOrReplace(standard);
                }

                if (standard.PnpPMThresholds.Count > 0)
                {
                    pnpStandards.AddOrReplace(standard);
                }
            }

            /// <summary>
            /// Matches by Identification string rather than by reference, and removes at most the
            /// first match from each collection. The break leaves each foreach right after the
            /// collection is modified, so enumeration does not continue over the changed
            /// collection.
            /// </summary>
            public void Remove(ThresholdStandard standard)
            {
                if (standard == null)
                    throw new ArgumentNullException("standard");

                foreach (ThresholdStandard temp in networkStandards)
                {
                    if (temp.Identification.Equals(standard.Identification))
                    {
                        networkStandards.Remove(temp);
                        break;
                    }
                }

                foreach (ThresholdStandard temp in cablingStandards)
                {
                    if (temp.Identification.Equals(standard.Identification))
                    {
                        cablingStandards.Remove(temp);
                        break;
                    }
                }

                foreach (ThresholdStandard temp in pnpStandards)
                {
                    if (temp.Identification.Equals(standard.Identification))
                    {
                        pnpStandards.Remove(temp);
                        break;
                    }
                }
            }

            /// <summary>
            /// Checks only the user folder, so a standard whose file exists only in the system
            /// folder gives false. It does not use the loaded collections.
            /// </summary>
            public static bool Exists(string identification)
            {
                return File.Exists(Path.Combine(ThresholdsPathUser, identification + FileExtension));
            }

            #endregion

            #endregion
        }
}
