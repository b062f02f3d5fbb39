#region Usings

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Kernos;

#endregion

namespace Ralsanex.Catalog.Otdr.Models.Instrument
{
	/// <summary>
	/// Represents a collection of WavelengthInfo.
	/// </summary>
	[Serializable]
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
	public class WavelengthCollection : Collection<WavelengthInfo>, ICloneable, ISerializableInfo
	{
		/// <summary>
		/// Initializes a new instance of the WavelengthInfoCollection class.
		/// </summary>
		public WavelengthCollection()
			: base()
		{
		}

		public WavelengthCollection(IList<WavelengthInfo> list)
			: base(list)
		{  }

		/// <summary>
		/// Initializes a new instance of the WavelengthInfoCollection class.
		/// </summary>
		[CLSCompliant(false)]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
		protected WavelengthCollection(ISerializationInfo info, StreamingContext context)
			: base()
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// Items are added in their stored order, and null entries are kept.
			WavelengthInfo[] items = (WavelengthInfo[])info.GetValue("items", typeof(WavelengthInfo[]));
			this.Clear();
			foreach (WavelengthInfo item in items)
			{
				this.Add(item);
			}
		}

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization (see StreamingContext)</param>
		[CLSCompliant(false)]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			WavelengthInfo[] items = new WavelengthInfo[base.Count];
			base.CopyTo(items, 0);
			info.AddValue("items", items);
		}

		/// <summary>
		/// Items are compared by position, so the same wavelengths in another order count as
		/// different. wavelengths must not be null.
		/// </summary>
		public bool IsEqualsExceptUserPreference(WavelengthCollection wavelengths)
		{
			bool result = true;

			if (this.Count != wavelengths.Count)
			{
				result = false;
			}

			for (int i = 0; result && i < wavelengths.Count; i++)
			{
				if (!(this[i].IsEqualsExceptUserPreference(wavelengths[i])))
				{
					result = false;
					break;
				}
			}

			return (result);
		}

		#region ICloneable Members

		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public virtual object Clone()
		{
			WavelengthCollection newWavelengthCollection = new WavelengthCollection();

			// Null entries are copied as null so that positions stay aligned for the positional
			// comparison.
			foreach (WavelengthInfo info in this.Items)
			{
				if (info != null)
				{
					newWavelengthCollection.Add((WavelengthInfo)(info.Clone()));
				}
				else
				{ newWavelengthCollection.Add(info); }
			}
			return newWavelengthCollection;
		}

		#endregion

		/// <summary>
		/// Returns a reference to the wavelength information with the specified wavelength.
		/// </summary>
		/// <param name="wavelength">Specifies the wavelength.</param>
		/// <returns>Returns the corresponding wavelength information ; null if not found</returns>
		public WavelengthInfo FindByWavelength(double wavelength)
		{
			// Returns the first match using Wavelength's own equality, not an exact double
			// compare.
			foreach (WavelengthInfo info in this.Items)
			{
				if (Ralsanex.Otdr.Value.Wavelength.Equals((Ralsanex.Otdr.Value.Wavelength)info.Wavelength, (Ralsanex.Otdr.Value.Wavelength)wavelength))
				{
					return info;
				}
			}
			return null;
		}
	}
}
