using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A list of <see cref="AcquisitionData"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public class AcquisitionDataCollection : Collection<AcquisitionData>, ICloneable
    {
        public AcquisitionDataCollection()
        {
        }

        public AcquisitionDataCollection(IList<AcquisitionData> list)
            : base(list)
        {
        }

        /// <summary>The acquisition of the given gain mode, or null.</summary>
        public AcquisitionData FindAcquisitionDataByGainMode(int gainMode)
        {
            foreach (AcquisitionData item in this.Items)
            {
                if (item != null && item.GainMode == gainMode)
                {
                    return item;
                }
            }
            return null;
        }

        public AcquisitionData FindAcquisitionDataByGainMode(GainMode gainMode)
        {
            return this.FindAcquisitionDataByGainMode((int)gainMode);
        }

        /// <summary>
        /// The acquisition whose dynamic range (RmsNoiseLinkLoss, dB) is the smallest one still at or
        /// above the given one; the one of highest dynamic range when none reaches it.
        /// </summary>
        public AcquisitionData FindAcquisitionDataByDr(double dynamicRange)
        {
            AcquisitionData found = null;
            AcquisitionData highest = null;
            foreach (AcquisitionData item in this.Items)
            {
                if (item == null)
                {
                    continue;
                }
                if (highest == null || item.RmsNoiseLinkLoss > highest.RmsNoiseLinkLoss)
                {
                    highest = item;
                }
                if (item.RmsNoiseLinkLoss >= dynamicRange && (found == null || item.RmsNoiseLinkLoss < found.RmsNoiseLinkLoss))
                {
                    found = item;
                }
            }
            return found ?? highest;
        }

        /// <summary>The highest dynamic range (RmsNoiseLinkLoss, dB) of the acquisitions; NaN when empty.</summary>
        public double HighestDrAvailable
        {
            get
            {
                double highest = double.NaN;
                foreach (AcquisitionData item in this.Items)
                {
                    if (item != null && (double.IsNaN(highest) || item.RmsNoiseLinkLoss > highest))
                    {
                        highest = item.RmsNoiseLinkLoss;
                    }
                }
                return highest;
            }
        }

        public virtual object Clone()
        {
            AcquisitionDataCollection clone = new AcquisitionDataCollection();
            foreach (AcquisitionData item in this.Items)
            {
                clone.Add(item == null ? null : (AcquisitionData)item.Clone());
            }
            return clone;
        }
    }
}
