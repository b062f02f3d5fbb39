/*
 * Holds CustomRanges entries looked up by PortMode, with SingleModeLive and
 * SingleModeAndSingleModeLive folded onto SingleMode before every lookup or update. Serialization
 * writes the items as one array under "items", and deserialization rebuilds the collection from it
 * in the same order. SetCustomRanges and SetAnalysisCustomRange change matching entries in place
 * and report changes through CustomRangeChanged. Clone copies each item that implements
 * ICloneable.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsanex.Catalog.Otdr.Models.Instrument;

using Ralsanex.Kernos;

namespace Ralsanex.Catalog.Otdr.Configurations
{
	/// <summary>
	/// Represents a collection of <see cref="Ralsanex.Catalog.Otdr.Configurations.CustomRanges">CustomRanges</see> objects to use with unique <see cref="Ralsanex.Catalog.Otdr.Models.Instrument.PortMode">PortMode</see>.
	/// </summary>
	public class CustomRangesCollection : Collection<CustomRanges>, ISerializableInfo, ICloneable
	{
        /// <summary>
        /// Raised through OnCustomRangeChanged with null event args, so handlers must not read
        /// properties of the args.
        /// </summary>
        public event EventHandler<EventArgs> CustomRangeChanged;

		public CustomRangesCollection()
			: base()
		{
		}

		/// <summary>
		/// Creates a new instance from serialized data.
		/// </summary>
		/// <param name="info">The data extracted from an object.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="info" /> equals null.</exception>
		[CLSCompliant(false)]
		protected CustomRangesCollection(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

            CustomRanges[] customRanges = (CustomRanges[])info.GetValue("items", typeof(CustomRanges[]));   
            // Clearing before adding ensures the collection holds exactly the serialized items, in
            // their stored order.
            Clear();
            foreach (var customRange in customRanges)
            {
                Add(customRange);
            }
		}

		/// <summary>
		/// Sets the specified <see cref="Ralsanex.Kernos.ISerializationInfo">ISerializationInfo</see> with data.
		/// </summary>
		/// <param name="info">The data extracted from an object.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="info" /> equals null.</exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

            // The array is sized to Count and filled in index order, so a round trip keeps the
            // item order.
            CustomRanges[] customRanges = new CustomRanges[Count];
            CopyTo(customRanges, 0);
            info.AddValue("items", customRanges);
		}

        public CustomRanges GetCustomRanges(PortMode portMode)
        {
            CustomRanges res = null;

            // Live modes share the SingleMode entry; for example, asking for SingleModeLive
            // returns the entry stored as SingleMode.
            if (portMode == PortMode.SingleModeLive || portMode == PortMode.SingleModeAndSingleModeLive)
            {
                portMode = PortMode.SingleMode;
            }

            // The loop keeps overwriting res, so if several entries share a port mode the last one
            // wins; with no match the result is null.
            foreach (CustomRanges cr in Items.Where(cr => cr.PortMode == portMode))
            {
                res = cr; 
            }

            return res;
        }

        public void SetCustomRanges(CustomRanges customRanges)
        {
            PortMode portMode = customRanges.PortMode;
            if (portMode == PortMode.SingleModeLive || portMode == PortMode.SingleModeAndSingleModeLive)
            {
                portMode = PortMode.SingleMode;
            }
            // Only the first matching entry is updated, and the method then returns. With no match
            // nothing changes and no event fires. The range and list references are assigned, not
            // copied.
            foreach (CustomRanges cr in Items.Where(cr => cr.PortMode == portMode))
            {
                cr.AnalysisCustomRange = customRanges.AnalysisCustomRange;
                cr.CustomRangeList = customRanges.CustomRangeList;

                OnCustomRangeChanged();
                
                return;
            }
        }

        public void SetAnalysisCustomRange(PortMode portMode, CustomRange analysisCustomRange)
        {
            if (portMode == PortMode.SingleModeLive || portMode == PortMode.SingleModeAndSingleModeLive)
            {
                portMode = PortMode.SingleMode;
            }

            foreach (CustomRanges cr in Items.Where(cr => cr.PortMode == portMode))
            {
                // Every matching entry is checked, and the event fires once for each entry
                // actually changed; an equal range raises nothing.
                if ( (cr.AnalysisCustomRange == null) || (cr.AnalysisCustomRange.Equals(analysisCustomRange) == false))
                {
                    cr.AnalysisCustomRange = analysisCustomRange;
                    OnCustomRangeChanged();
                }
            }
        }

        public CustomRange GetAnalysisCustomRange(PortMode portMode)
        {
            if (portMode == PortMode.SingleModeLive || portMode == PortMode.SingleModeAndSingleModeLive)
            {
                portMode = PortMode.SingleMode;
            }

            foreach (CustomRanges cr in Items.Where(cr => cr.PortMode == portMode))
            {
                // Unlike GetCustomRanges, this returns the first match, which may be null.
                return cr.AnalysisCustomRange;
            }

            // With no matching entry a new default CustomRange is returned rather than null.
            return new CustomRange();
        }

        protected virtual void OnCustomRangeChanged()
        {
            if (CustomRangeChanged != null)
            {
                CustomRangeChanged(this, null);
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public virtual object Clone()
        {
            // The copy is a new collection, so CustomRangeChanged handlers are not carried over.
            // Items that are not ICloneable are shared by reference.
            CustomRangesCollection collection = new CustomRangesCollection();
            foreach (CustomRanges customRange in this.Items)
            {
                ICloneable customRangeCloneable = customRange as ICloneable;
                if (customRangeCloneable != null)
                {
                    collection.Add((CustomRanges)customRangeCloneable.Clone());
                }
                else
                {
                    collection.Add(customRange);
                }
            }
            return collection;
        }
	}
}
