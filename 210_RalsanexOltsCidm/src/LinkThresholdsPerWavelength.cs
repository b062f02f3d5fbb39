/*
 * Holds, for one wavelength string, up to five optional Threshold limits, and a collection of
 * those entries keyed by wavelength. CreateWavelength is the find-or-add entry point: it returns
 * the existing entry whose Wavelength equals the argument or appends a new one. Both types clone
 * deeply, the entry by replacing each non-null Threshold with its clone and the collection by
 * cloning each item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable, DataContract(Name = "CidmLinkThresholdsPerWavelength")]
    public class LinkThresholdsPerWavelength : ICloneable
    {        
        /// <summary>
        /// All five limits start null; a null limit is copied as null by Clone.
        /// </summary>
        Threshold minimumLinkLoss;
        Threshold maximumLinkLoss;
        Threshold linkAttenuation;
        Threshold dynamicLossBudget;
        Threshold linkOrl;

        public LinkThresholdsPerWavelength()
        {
        }

        public virtual object Clone()
        {
            LinkThresholdsPerWavelength cloned = (LinkThresholdsPerWavelength)MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// Called on the copy made by MemberwiseClone, so reassigning these fields detaches the
        /// copy from the original's Threshold objects.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {            
            if (minimumLinkLoss != null)
            {
                minimumLinkLoss = (Threshold)minimumLinkLoss.Clone();
            }
            if (maximumLinkLoss != null)
            {
                maximumLinkLoss = (Threshold)maximumLinkLoss.Clone();
            }
            if (linkAttenuation != null)
            {
                linkAttenuation = (Threshold)linkAttenuation.Clone();
            }
            if (dynamicLossBudget != null)
            {
                dynamicLossBudget = (Threshold)dynamicLossBudget.Clone();
            }
            if (linkOrl != null)
            {
                linkOrl = (Threshold)linkOrl.Clone();
            }
        }

        /// <summary>
        /// Serves as the lookup key in CreateWavelength, compared with ordinal, case-sensitive
        /// string equality.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Wavelength { get; set; }
        [DataMember(IsRequired = false)]
        public Threshold MinimumLinkLoss
        {
            get { return minimumLinkLoss; }
            set { minimumLinkLoss = value; }
        }        
        [DataMember(IsRequired = false)]
        public Threshold MaximumLinkLoss
        {
            get { return maximumLinkLoss; }
            set { maximumLinkLoss = value; }
        }
        [DataMember(IsRequired = false)]
        public Threshold LinkAttenuation
        {
            get { return linkAttenuation; }
            set { linkAttenuation = value; }
        }
        [DataMember(IsRequired = false)]
        public Threshold DynamicLossBudget
        {
            get { return dynamicLossBudget; }
            set { dynamicLossBudget = value; }
        }
        [DataMember(IsRequired = false)]
        public Threshold LinkOrl
        {
            get { return linkOrl; }
            set { linkOrl = value; }
        }
    }

    [Serializable, CollectionDataContract(Name = "CidmLinkThresholdsPerWavelengthCollection")]
    public class LinkThresholdsPerWavelengthCollection : Collection<LinkThresholdsPerWavelength>, ICloneable
    {        
        public LinkThresholdsPerWavelengthCollection()
            : base()
        {
        }

        public LinkThresholdsPerWavelengthCollection(IList<LinkThresholdsPerWavelength> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            LinkThresholdsPerWavelengthCollection clone = new LinkThresholdsPerWavelengthCollection();

            // Items are cloned in order and nulls kept, so indexes in the clone match the source.
            foreach (LinkThresholdsPerWavelength child in this.Items)
            {
                if (child != null)
                {
                    clone.Add((LinkThresholdsPerWavelength)child.Clone());
                }
                else
                {
                    clone.Add(child);
                }
            }
            
            return clone;
        }

        /// <summary>
        /// Returns the first entry whose Wavelength equals the argument, otherwise appends and
        /// returns a new entry with only Wavelength set. Example: on entries "1310" and "1550", a
        /// call with "1550" returns the existing second entry and leaves Count at 2, while "1625"
        /// adds a third. Repeated calls never add a second entry for the same string, though
        /// entries added directly through Add can still repeat one.
        /// </summary>
        public LinkThresholdsPerWavelength CreateWavelength(string wavelength)
        {
            foreach (LinkThresholdsPerWavelength wl in this.Items)
            {
                if (wavelength == wl.Wavelength)
                {
                    return wl;
                }
            }
            LinkThresholdsPerWavelength created = new LinkThresholdsPerWavelength();
            created.Wavelength = wavelength;
            this.Add(created);
            return created;

        }
    }
}
