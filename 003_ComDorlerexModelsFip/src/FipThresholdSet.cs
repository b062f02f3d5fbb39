using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Com.Dorlerex.Models.Fip.Converters;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// A threshold set contains a collection of <see cref="Threshold"/> entries,
    /// each able to detect defects that reach the criteria specified by a <see cref="Zone"/>.
    /// </summary>
    [Serializable]
    [DataContract(Name = "FipThresholdSet")]
    [DebuggerDisplay("{Name}")]
    public class FipThresholdSet
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public FipThresholdSet()
        {
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// A copy constructor.
        /// </summary>
        /// <param name="other">The source object to duplicate.</param>
        public FipThresholdSet(FipThresholdSet other)
        {
            // Strings are immutable, so copying the references for the scalar fields is enough for
            // an independent copy.
            Id = other.Id;
            StandardName = other.StandardName;
            Name = other.Name;
            ApplicableType = other.ApplicableType;
            // Zones is dereferenced without a null check, so copying a set whose Zones is null
            // throws; each zone goes through the virtual factory so derived sets can copy derived
            // zone types.
            Zones = other.Zones.Select(
                z => CreateZone(z)).ToArray();
            // FerruleZones is optional, so a null source stays null instead of becoming an empty
            // array.
            FerruleZones = other.FerruleZones?.Select(
                z => CreateFerruleZone(z)).ToArray();
            // Flags and Extras are shared by reference, not duplicated, so changing them on the
            // copy also changes the source.
            Flags = other.Flags;
            Extras = other.Extras;
        }

        /// <summary>
        /// A unique key identifying this ThresholdSet.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Id { get; set; }

        /// <summary>
        /// Usually defined by the publisher of a cleanliness standard, the StandardName corresponds to the 
        /// standard identifier, which is specified by its ISO, IEC or IEEE reference.
        ///
        /// Vendors of standards odas well as end-users of the software can add
        /// additional threshold sets with arbitrary parameters. Such sets, however, will have a StandardName 
        /// that corresponds to the name of the reference standard, while their Name attribute will differentiate them.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string StandardName { get; set; }

        /// <summary>
        /// The purpose of the Name is to identify specific sets of standard compliance with users, 
        /// to present them with all library options.
        ///
        /// The Name attribute stands for what an Operator will see at the front-end of an inspection probe,
        /// and it is recommended that the following convention applies:
        ///
        /// #-Where T (TypeMask) is one of U, C, S, A for: Unspecified, APC, UPC or Angled-PC respectively
        /// TCXY-2-PDZ
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Most standards differentiate single-fiber from multi-fiber connectors with their threshold. 
        /// Likewise, the ApplicableType specifies the type of connector this threshold is designed to match, 
        /// the default being Unspecified when the connector does not matter.
        /// </summary>
        [DataMember(IsRequired = true)]
        [DefaultValue(ApplicableType.Unspecified)]
        public ApplicableType ApplicableType { get; set; }

        /// <summary>
        /// The list of zones associated with this threshold set. 
        /// </summary>
        [DataMember(IsRequired = true)]
        public Zone[] Zones { get; set; }

        /// <summary>
        /// The list of zones associated with this threshold set. However, they only apply to ferrule zone.
        /// </summary>
        [DataMember(IsRequired = false)]
        public FerruleZone[] FerruleZones { get; set; }

        /// <summary>
        /// Specifies whether the zone rules apply to defects, scratches or if one of the malus depend on the other.
        /// </summary>
        [DataMember(IsRequired = false)]
        public UsageFlags Flags { get; set; }

        /// <summary>
        /// Extra options that will be implemented in the future.
        /// </summary>
        public object Extras { get; set; }

        //-------------------------------------------------------------------------
        /// <summary>
        /// Derived classes can override this method if they need to create instances of derived classes of Zone.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        protected virtual Zone CreateZone(Zone other)
        {
            // Deep copy through the Zone copy constructor; overrides must return a new instance so
            // the copy stays independent of the source set.
            return new Zone(other);
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// Derived classes can override this method if they need to create instances of derived classes of FerruleZone.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        protected virtual FerruleZone CreateFerruleZone(FerruleZone other)
        {
            // Same rule as CreateZone for ferrule zones: return a new instance, never the argument
            // itself.
            return new FerruleZone(other);
        }

        //--
        /// <summary>
        /// Class used to describe active states of a given threshold set.
        /// </summary>
        public class UsageFlags
        {
            /// <summary>
            /// Indicates whether the segmentation rules should be applied to defects &amp; scratches(see IPC-8497-1-3-8; page 30, App on page 58 and Application explained for FIP on page 75).
            /// This is permanent and can only be modified from the firmaware release.
            /// </summary>
            [DataMember(IsRequired = false)]
            public bool SegmentationActive { get; set; }

            /// <summary>
            /// Indicates whether cladding PD logic should be applied (see IPC-8497-1-3-8; page 30, App on page 58 and Application explained for FIP on page 75).
            /// This is permanent and can only be modified from the firmaware release.
            /// </summary>
            [DataMember(IsRequired = false)]
            public bool CladdingPDActive { get; set; }
        }
    }
}
